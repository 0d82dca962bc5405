using UnityEngine;
using System.Collections.Generic;

public class MainView : MonoBehaviour
{
	/// <summary>
	/// The objects placed in the level editor.
	/// </summary>
	public static List<GameObject> allobjs = new List<GameObject> ();
}
