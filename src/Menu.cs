using UnityEngine;

public class Menu : MonoBehaviour
{
	/// <summary>
	/// The chosen skybox and theme, and the level's length, for the play scene and the level editor.
	/// </summary>
	public static int skyboxnumber;
	public static int lvldistance;
}
