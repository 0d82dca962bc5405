/*
 * Covers menu features: the coin label following StoreManager, the daily bonus popup, RCCoins
 * daily and level rewards, the daily challenge page choosing its yes or no popup by a stored time
 * window, and the share popup. ChallengeScene wires the challenge page to a menu, an upgrade page
 * and two timer components, then activates the root and runs one frame. Tests use that scene
 * through the challenge and menu fields.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Xunit.Assert;

public class MenuTests : Scene
{
	[Fact]
	public void CoinLabelFollowsTheWalletWhileShown ()
	{
		StoreManager.AddCoins (300, false);
		GameObject label = Inactive ("Coins");
		Text text = label.AddComponent<Text> ();
		label.AddComponent<CoinsStatus> ();
		label.SetActive (true);
		string shown = text.text;
		StoreManager.AddCoins (500, true);
		shown += " " + text.text;
		StoreManager.DeductCoins (200);
		shown += " " + text.text;
		label.SetActive (false);
		StoreManager.AddCoins (1, true);
		// The label shows 300, then 800 after adding 500, then 600 after taking 200. Once the
		// label is inactive, adding 1 no longer changes it, so it only updates while shown.
		Equal ("300 800 600 600", shown + " " + text.text);
	}

	[Fact]
	public void DailyBonusShowsTheDaysAndAClaimPaysTicksAndCloses ()
	{
		GameObject popup = Inactive ("DailyBonus");
		DailyBonus_BM bonus = popup.AddComponent<DailyBonus_BM> ();
		bonus._scrollBar = Add<Scrollbar> ("Scroll", popup);
		// Eight day slots, each with an image and a tick that starts hidden.
		bonus.objects = new dailyBonusObj_BM[8];
		for (int i = 0; i < 8; i++) {
			bonus.objects [i] = Add<dailyBonusObj_BM> ("Day" + i, popup);
			bonus.objects [i].thisImg = Add<Image> ("Image", bonus.objects [i].gameObject);
			bonus.objects [i].tick = Add<Image> ("Tick", bonus.objects [i].gameObject);
			bonus.objects [i].tick.gameObject.SetActive (false);
		}
		popup.SetActive (true);
		Engine.Frame ();
		All (bonus.objects, d => False (d.tick.gameObject.activeSelf));
		Equal (Color.white, bonus.objects [0].thisImg.color);
		// Only day 0 is white, meaning it can be claimed. The other days are grey.
		All (bonus.objects [1..], d => Equal (Color.grey, d.thisImg.color));
		bonus.ClaimBonus ();
		// A claim pays 1000 coins and ticks day 0 at once. The popup is still open at that moment
		// and has closed by 0.52 s.
		Equal ((1000, true, true), (StoreManager.GetCoins (), bonus.objects [0].tick.gameObject.activeSelf, popup.activeSelf));
		Engine.Run (0.52f);
		False (popup.activeSelf);
	}

	[Fact]
	public void DailyCoinsPayOnceADayUpToDay7 ()
	{
		PlayerPrefs.SetInt ("BikeDay", 1);
		PlayerPrefs.SetString ("RCcoins", DateTime.Now.AddHours (-1).ToString ());
		// Last claim one hour ago: too soon, pays 0.
		Equal (0, RCCoins.AddDailyCoins ());
		PlayerPrefs.SetString ("RCcoins", DateTime.Now.AddDays (-1).ToString ());
		// Last claim a day ago: pays 2000 and moves BikeDay from 1 to 2.
		Equal ((2000, 2), (RCCoins.AddDailyCoins (), RCCoins.GetCurrentDay ()));
		PlayerPrefs.SetString ("RCcoins", DateTime.Now.AddDays (-1).ToString ());
		PlayerPrefs.SetInt ("BikeDay", 8);
		// Day 8 is past day 7, so nothing is paid even after a full day.
		Equal (0, RCCoins.AddDailyCoins ());
	}

	[Fact]
	public void LevelCoinsPayOnlyPastTheBestLevelRewarded ()
	{
		// Level 1 pays 1000, and level 1 again pays 0. Level 4 pays 2000, and level 2, below the
		// best of 4, pays 0. Level 11 pays 2500.
		Equal (new[] { 1000, 0, 2000, 0, 2500 }, Array.ConvertAll (new[] { 1, 1, 4, 2, 11 }, RCCoins.AddLevelCoins));
	}

	DailyChallangePage_BM challenge;
	Menu_BikeMaster menu;

	void ChallengeScene ()
	{
		GameObject menus = Inactive ("Menus");
		menu = Add<Menu_BikeMaster> ("Menu", menus);
		menu.objs = new[] { Make ("MenuPage", menus) };
		UpgradePage_BikeMaster upgrade = Add<UpgradePage_BikeMaster> ("Upgrade", menus);
		upgrade.set2 = Make ("Set2", menus);
		GameObject page = Inactive ("DailyChallenge", menus);
		challenge = page.AddComponent<DailyChallangePage_BM> ();
		challenge.menuScriptRef = menu;
		challenge.upgradeScriptRef = upgrade;
		challenge.dailyTimerScriptRef = page.AddComponent<DailyChallengeTimer> ();
		challenge.dailyTimerRef = page.AddComponent<Daily_New> ();
		challenge.dailyTimerRef.timeTxt = Add<Text> ("Countdown", page);
		challenge.YesPop = Make ("Yes", page);
		challenge.NoPop = Make ("No", page);
		menus.SetActive (true);
		Engine.Frame ();
	}

	/// <summary>
	/// The stored time marks when the window ends. No stored time or one an hour past opens the yes
	/// popup, while 5 hours left shows the no popup.
	/// </summary>
	[Theory]
	[InlineData (null, true)]
	[InlineData (-1.0, true)]
	[InlineData (5.0, false)]
	public void DailyChallengeOpensYesOrNoByTheWindow (double? hoursLeft, bool open)
	{
		if (hoursLeft != null) {
			PlayerPrefManager.setStrVal (PlayerPrefManager.dailyCTime, DateTime.Now.AddHours (hoursLeft.Value).ToString ());
		}
		ChallengeScene ();
		challenge.Open ();
		// Open picks a level between 5 and 9 inclusive, then hides the main menu page.
		InRange (LevelSelection_BikeMaster.SelectedLevel, 5, 9);
		False (menu.objs [0].activeSelf);
		Engine.Run (0.22f);
		True (challenge.YesPop.activeSelf == open && challenge.NoPop.activeSelf == !open);
		challenge.Close ();
		challenge.Open ();
		Engine.Run (0.22f);
		// Closing and reopening must show the same choice again.
		True (challenge.YesPop.activeSelf == open && challenge.NoPop.activeSelf == !open);
		if (!open) {
			// Shows 4:59:58 or 4:59:59, allowing for the seconds spent getting here.
			Matches ("^4:59:5[89]$", challenge.dailyTimerRef.timeTxt.text);
		}
	}

	[Fact]
	public void PlayingTheChallengeStartsTheWindowAndLoadsTheLevel ()
	{
		ChallengeScene ();
		// With no timer started before, the time since the last timer is zero.
		Equal (TimeSpan.Zero, DailyChallengeTimer.GetFromLastTimer ());
		DailyChallengeTimer.StartTimer ();
		InRange (DailyChallengeTimer.GetFromLastTimer ().TotalSeconds, 0, 1);
		LevelSelection_BikeMaster.SelectedLevel = 7;
		challenge.OpenUpgrade ();
		TimeSpan window = DateTime.Parse (PlayerPrefManager.getStrVal (PlayerPrefManager.dailyCTime, "")) - DateTime.Now;
		// Playing writes a window end about 24 hours ahead.
		InRange (window.TotalHours, 23.99, 24);
		Equal ((true, false, 7, "Game"), (DailyChallangePage_BM.isDailyChalLevelPlaying, DailyChallengeTimer.DailyChallangeActive, LevelsManager.levelToLoad, Application.loadedLevelName));
	}

	[Fact]
	public void SharePopupShowsAtNormalSpeedWithItsTweensAndCloses ()
	{
		GameObject popup = Inactive ("Share");
		oneTimeShare share = popup.AddComponent<oneTimeShare> ();
		share.objectsType1 = new[] { Make ("Panel", popup, 50) };
		share.objectsType2 = new[] { Make ("Button", popup) };
		// Set to 0.3 to check that Open restores normal speed.
		Time.timeScale = 0.3f;
		share.Open ();
		// The panel starts at the mirror of its x, -50, and the button starts at zero scale. By
		// 1.5 s the panel has reached 50.
		Equal ((1f, -50f, Vector3.zero), (Time.timeScale, share.objectsType1 [0].transform.position.x, share.objectsType2 [0].transform.localScale));
		Engine.Run (1.5f);
		Equal (50, share.objectsType1 [0].transform.position.x);
		share.Close ();
		False (popup.activeSelf);
		share.Open ();
		// ShareAndUnlock also closes the popup.
		share.ShareAndUnlock ();
		False (popup.activeSelf);
	}
}
