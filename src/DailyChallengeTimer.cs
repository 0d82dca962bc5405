/*
 * Stores and reads a timestamp in PlayerPrefs under DailyChallangeCoins and holds the static
 * DailyChallangeActive flag that the daily pages read. StartTimer saves the current time as a
 * string. GetFromLastTimer parses it back and returns the time elapsed since then, or a zero span
 * when nothing is saved. IsDayChanged returns false whatever the elapsed time.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyChallengeTimer : MonoBehaviour
{
	public static DailyChallengeTimer mee;
	int dailyTime;
	public static bool DailyChallangeActive = true;
	static System.DateTime lasttime;
	System.TimeSpan currentdiff;
	private static string keyy = "DailyChallangeCoins";
	private int remainingTime=23;
	private int remainingMinutes=60;
	private int remainingDay=1;

	void Start ()
	{
		mee = this;
	}

	public void validateDailyChallange ()
	{
	}

	public static void StartTimer ()
	{
		lasttime= System.DateTime.Now;
		PlayerPrefs.SetString (keyy, lasttime.ToString ());
	}

	public static System.TimeSpan GetFromLastTimer(){
		string valTxt="n";
		System.TimeSpan diff;
		diff = new System.TimeSpan ();
		if (PlayerPrefs.HasKey (keyy)) {
			valTxt = PlayerPrefs.GetString (keyy);
			System.DateTime timeto = System.DateTime.Parse(valTxt);
			// The span is negative if the saved time lies in the future.
			diff = System.DateTime.Now - timeto;
		} else {
			print ("Not saved time..");
		}
		return diff;
	}

	public static bool IsDayChanged(){
		System.TimeSpan diff=GetFromLastTimer();
		return false;
	}
}
