/*
 * Tracks coin rewards kept in PlayerPrefs: a daily bonus that climbs through the daycoins table
 * one step per claim made at least a day apart, and one-time coins for each new highest level.
 * CheckDailyCoins previews the daily amount without saving anything, while AddDailyCoins pays it,
 * advances BikeDay and restarts the timer.
 */
using UnityEngine;
using System;

public class RCCoins : MonoBehaviour {
	static string keyy="RCcoins";
	static DateTime lasttime;
	 TimeSpan currentdiff;
	static int[] daycoins={1000,2000,2500,3000,3500,4000,4500,5000};
	static string levelkey="RLevelCoin";
	// Use this for initialization
	void Start () {
	
	}
	void Testprint()
	{
		print("Check:"+CheckDailyCoins());
	}
	public static void StartTimer()
	{
		
		lasttime=DateTime.Now;
		PlayerPrefs.SetString(keyy,lasttime.ToString());

	}
	
	/// <summary>
	/// With no saved time this returns a zero TimeSpan, which both callers read as a first claim.
	/// </summary>
	public  static TimeSpan GetFromLastTimer()
	{
		string last="n";
		TimeSpan diff=new TimeSpan();
		if(PlayerPrefs.HasKey(keyy))
		{
			last=PlayerPrefs.GetString(keyy);
			DateTime last_time=DateTime.Parse(last);
			diff=DateTime.Now-last_time;
		}
		else
		{
			print("Not saved time..");
		}
		return diff;
	}
	public  static int CheckDailyCoins()
	{
		int dailycoinsadded=0;
		TimeSpan diff=GetFromLastTimer();
		// BikeDay above 7 means the eight-entry table is used up, so no daily coins are given.
		if(PlayerPrefs.GetInt("BikeDay",0)>7)
			return dailycoinsadded;
		if(diff==TimeSpan.Zero) 
		{
			dailycoinsadded=daycoins[0];
		}
		
		if(diff.Days>=1) 
		{
			int day=PlayerPrefs.GetInt("BikeDay",0);
			dailycoinsadded=daycoins[day];
		}
		return dailycoinsadded;
	}
	public  static int AddDailyCoins()
	{
		int dailycoinsadded=0;
		TimeSpan diff=GetFromLastTimer();
		if(PlayerPrefs.GetInt("BikeDay",0)>7)
			return dailycoinsadded;
		if(diff==TimeSpan.Zero) 
		{
			PlayerPrefs.SetInt("BikeDay",0);
			dailycoinsadded=daycoins[0];
			PlayerPrefs.SetInt("BikeDay",1);
			StartTimer();
		}
		
		// For example, BikeDay 3 and 30 hours since the last claim pays 3000, stores 4 and resets
		// the timer; longer gaps still advance only one step.
		if(diff.Days>=1) 
		{
			int day=PlayerPrefs.GetInt("BikeDay",0);
			dailycoinsadded=daycoins[day];
			PlayerPrefs.SetInt("BikeDay",day+1);
			
			StartTimer();
		}
		return dailycoinsadded;
	}
	
	public static int GetCurrentDay()
	{
		return PlayerPrefs.GetInt("BikeDay");
	}
	
	
	public static  int AddLevelCoins(int levelno)
	{
		int lastlevel=-1;
		int lvlcoins=0;
		
		if(!PlayerPrefs.HasKey(levelkey))
		{
			PlayerPrefs.SetInt(levelkey,0);
		}
		lastlevel=PlayerPrefs.GetInt(levelkey);
		// Only a level above the highest one already paid earns coins: with lastlevel 4, level 5
		// gives 2000, while replaying level 4 gives 0.
		if(levelno==1&&lastlevel<levelno)
		{
			lvlcoins=1000;
			PlayerPrefs.SetInt(levelkey,levelno);
			
		}
		
		if(levelno==2&&lastlevel<levelno)
		{
			lvlcoins=1500;
			PlayerPrefs.SetInt(levelkey,levelno);
		}
			
		if(levelno>=3&&levelno<=10&&lastlevel<levelno)
		{
			lvlcoins=2000;
			PlayerPrefs.SetInt(levelkey,levelno);
		}
		
		if(levelno>10&&lastlevel<levelno)
		{
			lvlcoins=2500;
			PlayerPrefs.SetInt(levelkey,levelno);
		}
		
		return lvlcoins;
	}
	
}
