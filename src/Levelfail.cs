using UnityEngine;

/// <summary>
/// The fail page. Crashsetup enables it after a crash; Retry hides it and brings a new bike.
/// </summary>
public class Levelfail : MonoBehaviour
{
	public GameObject[] pageObjs;

	void OnEnable ()
	{
		foreach (GameObject item in pageObjs) {
			item.SetActive (true);
		}
	}

	public void Retry ()
	{
		foreach (GameObject item in pageObjs) {
			item.SetActive (false);
		}
		enabled = false;
		Crashsetup.mee.StartCoroutine (Crashsetup.mee.resetBikea ());
	}
}
