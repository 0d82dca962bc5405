/*
 * Keeps the daily challenge cooldown as an end time stored in PlayerPrefs under
 * PlayerPrefManager.dailyCTime. OnEnable marks the challenge active when no time is stored or the
 * stored time has passed, and for a future time runs ValidateDailyTime to show the countdown.
 * ValidateDailyTime is also called from the challenge page before play. It writes now plus one day
 * when the key is missing or the end has passed, and while time remains it sets
 * DailyChallangeActive false and writes the remainder to timeTxt.
 */
using UnityEngine;
using UnityEngine.UI;

public class Daily_New : MonoBehaviour
{
	private System.TimeSpan remainingTime;
	public Text timeTxt;

	void OnEnable ()
	{
		CheckAvailability();
	}

	void CheckAvailability ()
	{
		print("---  "+PlayerPrefManager.getStrVal(PlayerPrefManager.dailyCTime,string.Empty));
		// Without a stored time, or once it has passed, the challenge is open and no countdown is
		// started: playing it starts the next window.
		if (PlayerPrefManager.getStrVal(PlayerPrefManager.dailyCTime,string.Empty) == string.Empty) {
			DailyChallengeTimer.DailyChallangeActive = true;
		} else {
			System.DateTime dTime =System.DateTime.Parse(PlayerPrefManager.getStrVal(PlayerPrefManager.dailyCTime,string.Empty));
			if (dTime > System.DateTime.Now)
				ValidateDailyTime ();
			else
				DailyChallengeTimer.DailyChallangeActive = true;
		}
	}

	public void ValidateDailyTime ()
	{
		string dateTimeStr=string.Empty;
		// A first call stores now plus one day, so the remaining time is about 24 h and the branch
		// below marks the challenge inactive.
		if(!PlayerPrefManager.hasKey(PlayerPrefManager.dailyCTime)){
			PlayerPrefManager.setStrVal(PlayerPrefManager.dailyCTime, System.DateTime.Now.AddDays(1).ToString());
			dateTimeStr = PlayerPrefManager.getStrVal (PlayerPrefManager.dailyCTime, string.Empty);
		}else{
			dateTimeStr = PlayerPrefManager.getStrVal (PlayerPrefManager.dailyCTime, string.Empty);
		}


		System.DateTime dTime =System.DateTime.Parse(dateTimeStr);
		remainingTime  = dTime - System.DateTime.Now;
		Debug.Log(" remainig time span "+remainingTime + " Days"+remainingTime.Days+ " hrs "+remainingTime.TotalHours);

		// TotalHours is fractional, so any positive remainder, even seconds, keeps the challenge
		// locked. Once the end has passed, the challenge opens, a new end one day ahead is
		// written, and the return skips the Editor_levelsplayed setup.
		if (remainingTime.TotalHours <= 0) {
			DailyChallengeTimer.DailyChallangeActive = true;
			PlayerPrefManager.setStrVal(PlayerPrefManager.dailyCTime, System.DateTime.Now.AddDays(1).ToString());
			return;
		} else {
			DailyChallengeTimer.DailyChallangeActive = false;
			//hrs
			timeTxt.text=remainingTime.Hours + ":" + remainingTime.Minutes + ":" + remainingTime.Seconds;
		}

		// Writes 1 only when the key is absent and leaves an existing count alone.
		if(!PlayerPrefManager.hasKey(PlayerPrefManager.Editor_levelsplayed)){
			PlayerPrefManager.setIntVal(PlayerPrefManager.Editor_levelsplayed, 1);
		}
	}

}
