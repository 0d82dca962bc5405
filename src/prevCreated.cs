using UnityEngine;

public class prevCreated : MonoBehaviour
{
	/// <summary>
	/// Set once an editor level is saved, so later saves overwrite overwriteLevelName.
	/// </summary>
	public static bool lvledit;
	public static string overwriteLevelName;
}
