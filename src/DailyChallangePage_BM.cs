/*
 * Drives the daily challenge page, which picks a random level and shows whether it can be played
 * now. Open sets LevelSelection_BikeMaster.SelectedLevel, closes the main menu, activates the
 * page, and 0.2 s later shows YesPop or NoPop from DailyChallengeTimer.DailyChallangeActive.
 * OnEnable plays iTween entry animations, turns multiplayer off and selects world 1. OpenUpgrade
 * starts the daily cooldown through Daily_New, marks the daily level as playing, and hands off to
 * the upgrade page.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyChallangePage_BM : MonoBehaviour
{
	public Menu_BikeMaster menuScriptRef;
	public UpgradePage_BikeMaster upgradeScriptRef;
	public LevelButtonsCreator_BM lvlBtnCreatorScriptRef;
	public DailyChallengeTimer dailyTimerScriptRef;
	public Daily_New dailyTimerRef;
	public GameObject[] objectsType1, objectsType2, objectsType3;
	private float val = 1000;
	public GameObject YesPop;
	public GameObject NoPop;
	public Image lvlImage;
	private int dailyChalLevel;
	public static bool isDailyChalLevelPlaying = false;

	void OnEnable ()
	{
		Menu_BikeMaster.IsMultiPlayer = false;
		foreach (GameObject temp in objectsType1) {
			iTween.Stop (temp);
			iTween.MoveFrom (temp, iTween.Hash ("y", temp.transform.position.y + val, "time", 1.5f, "delay", 0f));
		}
		float delay = 0.5f;
		foreach (GameObject temp in objectsType2) {
			iTween.Stop (temp);
			// Every element gets the same 0.5 s delay, so they all scale in together.
			iTween.ScaleFrom (temp, iTween.Hash ("Scale", Vector3.zero, "time", 1.0f, "delay", delay));
		}
		foreach (GameObject temp in objectsType3) {
			iTween.Stop (temp);
			iTween.FadeFrom (temp, iTween.Hash ("a", 0, "time", 1f));
		}
		dailyTimerScriptRef.validateDailyChallange ();
		SelectWorld_BM.selectedWorld = 1;
	}

	public void Close ()
	{
		this.gameObject.SetActive (false);
	}

	public void Open ()
	{
		// Random.Range with int bounds excludes the upper one, so the level is 5 to 9.
		dailyChalLevel = Random.Range (5, 10);
		LevelSelection_BikeMaster.SelectedLevel = dailyChalLevel;
		Debug.Log (" DC SelectedLevel " + LevelSelection_BikeMaster.SelectedLevel);
		menuScriptRef.Close ();
		// The check runs 0.2 s later, after activation and this page's OnEnable, and reads the
		// flag as it stands then.
		Invoke ("CheckPosibility", 0.2f);
		this.gameObject.SetActive (true);

	}

	void CheckPosibility ()
	{
		YesPop.SetActive (DailyChallengeTimer.DailyChallangeActive);
		NoPop.SetActive (!DailyChallengeTimer.DailyChallangeActive);
	}

	public void OpenMenu ()
	{
		Close ();
		menuScriptRef.Open (0);
	}

	public void OpenUpgrade ()
	{
		// With no stored time this writes now plus one day, which leaves the challenge inactive
		// until then.
		dailyTimerRef.ValidateDailyTime ();
		isDailyChalLevelPlaying = true;
		upgradeScriptRef.GotoLvlFromWC ();
	}
}
