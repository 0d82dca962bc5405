using UnityEngine;

public class Premenu : MonoBehaviour
{
	/// <summary>
	/// False while the update popup holds the game.
	/// </summary>
	public static bool runWithOutStop = true;
}
