/*
 * Keeps the chosen world statically, starting at 1. Open switches on every object in objs.
 */
using UnityEngine;

public class SelectWorld_BM : MonoBehaviour
{
	public static int selectedWorld = 1;
	public GameObject[] objs;

	public void Open ()
	{
		foreach (GameObject item in objs) {
			item.SetActive (true);
		}
	}
}
