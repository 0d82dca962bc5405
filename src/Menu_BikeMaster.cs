/*
 * Open and Close switch all of objs on or off together. Open ignores its float, and IsMultiPlayer
 * is a static flag.
 */
using UnityEngine;

public class Menu_BikeMaster : MonoBehaviour
{
	public static bool IsMultiPlayer;
	public GameObject[] objs;

	public void Open (float val)
	{
		foreach (GameObject item in objs) {
			item.SetActive (true);
		}
	}

	public void Close ()
	{
		foreach (GameObject item in objs) {
			item.SetActive (false);
		}
	}
}
