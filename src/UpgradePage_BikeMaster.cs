using UnityEngine;

/// <summary>
/// The upgrade page: the showroom with the bike set (set2) and its camera, and the way into a level.
/// </summary>
public class UpgradePage_BikeMaster : MonoBehaviour
{
	public static UpgradePage_BikeMaster instance;
	public GameObject set2;
	public GameObject[] objs;
	public Transform showroomCam;
	/// <summary>
	/// The camera's view point for each category: Bike, Jersey, Helmet, Pants, Pack.
	/// </summary>
	public Transform[] camPoints;
	public string playScene = "Game";
	Vector3 set2Rotation;

	void Awake ()
	{
		instance = this;
		set2Rotation = set2.transform.eulerAngles;
	}

	public void Open ()
	{
		foreach (GameObject item in objs) {
			item.SetActive (true);
		}
	}

	public void GotoLvlFromWC ()
	{
		LevelsManager.levelToLoad = LevelSelection_BikeMaster.SelectedLevel;
		Application.LoadLevel (playScene);
	}

	public void UnlockBikes ()
	{
		UpgradeController_BM.mee.unlockAll_bikeyes ();
	}

	public void moveCamTo (int category)
	{
		Vector3 point = camPoints [category].position;
		iTween.MoveTo (showroomCam.gameObject, iTween.Hash ("x", point.x, "y", point.y, "z", point.z, "time", 1f));
	}

	public void SetBikesRotation ()
	{
		set2.transform.eulerAngles = set2Rotation;
	}

	/// <summary>
	/// A short pop of the bike set.
	/// </summary>
	public void AnimateBikeObject ()
	{
		iTween.ScaleFrom (set2, iTween.Hash ("scale", set2.transform.localScale * 0.9f, "time", 0.3f));
	}
}
