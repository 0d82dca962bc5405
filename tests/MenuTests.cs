using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Scene
{
	[Fact]
	public void CoinLabelFollowsTheWalletWhileShown ()
	{
		StoreManager.AddCoins (300, false);
		GameObject label = Root ("Coins");
		Text text = label.AddComponent<Text> ();
		label.AddComponent<CoinsStatus> ();
		label.SetActive (true);
		Assert.Equal ("300", text.text);
		StoreManager.AddCoins (500, true);
		Assert.Equal ("800", text.text);
		StoreManager.DeductCoins (200);
		Assert.Equal ("600", text.text);
		label.SetActive (false);
		StoreManager.AddCoins (1, true);
		Assert.Equal ("600", text.text);
	}

	[Fact]
	public void DailyBonusShowsTheDaysAndAClaimPaysTicksAndCloses ()
	{
		GameObject popup = Root ("DailyBonus");
		DailyBonus_BM bonus = popup.AddComponent<DailyBonus_BM> ();
		bonus._scrollBar = Add<Scrollbar> ("Scroll", popup);
		bonus.objects = new dailyBonusObj_BM[8];
		for (int i = 0; i < 8; i++) {
			bonus.objects [i] = Add<dailyBonusObj_BM> ("Day" + i, popup);
			bonus.objects [i].thisImg = Add<Image> ("Image", bonus.objects [i].gameObject);
			bonus.objects [i].tick = Add<Image> ("Tick", bonus.objects [i].gameObject);
			bonus.objects [i].tick.gameObject.SetActive (false);
		}
		popup.SetActive (true);
		Engine.Frame ();
		Assert.All (bonus.objects, d => Assert.False (d.tick.gameObject.activeSelf));
		Assert.Equal (Color.white, bonus.objects [0].thisImg.color);
		Assert.All (bonus.objects [1..], d => Assert.Equal (Color.grey, d.thisImg.color));
		bonus.ClaimBonus ();
		Assert.Equal (1000, StoreManager.GetCoins ());
		Assert.True (bonus.objects [0].tick.gameObject.activeSelf && popup.activeSelf);
		Engine.Run (0.52f);
		Assert.False (popup.activeSelf);
	}

	[Fact]
	public void DailyCoinsPayOnceADayUpToDay7 ()
	{
		PlayerPrefs.SetInt ("BikeDay", 1);
		PlayerPrefs.SetString ("RCcoins", DateTime.Now.AddHours (-1).ToString ());
		Assert.Equal (0, RCCoins.AddDailyCoins ());
		PlayerPrefs.SetString ("RCcoins", DateTime.Now.AddDays (-1).ToString ());
		Assert.Equal (2000, RCCoins.AddDailyCoins ());
		Assert.Equal (2, RCCoins.GetCurrentDay ());
		PlayerPrefs.SetString ("RCcoins", DateTime.Now.AddDays (-1).ToString ());
		PlayerPrefs.SetInt ("BikeDay", 8);
		Assert.Equal (0, RCCoins.AddDailyCoins ());
	}

	[Fact]
	public void LevelCoinsPayOnlyPastTheBestLevelRewarded ()
	{
		Assert.Equal (new[] { 1000, 0, 2000, 0, 2500 }, Array.ConvertAll (new[] { 1, 1, 4, 2, 11 }, RCCoins.AddLevelCoins));
	}

	DailyChallangePage_BM challenge;
	Menu_BikeMaster menu;

	void ChallengeScene ()
	{
		GameObject menus = Root ("Menus");
		menu = Add<Menu_BikeMaster> ("Menu", menus);
		menu.objs = new[] { Make ("MenuPage", menus) };
		UpgradePage_BikeMaster upgrade = Add<UpgradePage_BikeMaster> ("Upgrade", menus);
		upgrade.set2 = Make ("Set2", menus);
		GameObject page = Make ("DailyChallenge", menus);
		page.SetActive (false);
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
		Assert.InRange (LevelSelection_BikeMaster.SelectedLevel, 5, 9);
		Assert.False (menu.objs [0].activeSelf);
		Engine.Run (0.22f);
		Assert.True (challenge.YesPop.activeSelf == open && challenge.NoPop.activeSelf == !open);
		if (!open) {
			Assert.Matches ("^4:59:5[89]$", challenge.dailyTimerRef.timeTxt.text);
		}
	}

	[Fact]
	public void PlayingTheChallengeStartsTheWindowAndLoadsTheLevel ()
	{
		ChallengeScene ();
		Assert.Equal (TimeSpan.Zero, DailyChallengeTimer.GetFromLastTimer ());
		DailyChallengeTimer.StartTimer ();
		Assert.InRange (DailyChallengeTimer.GetFromLastTimer ().TotalSeconds, 0, 1);
		LevelSelection_BikeMaster.SelectedLevel = 7;
		challenge.OpenUpgrade ();
		TimeSpan window = DateTime.Parse (PlayerPrefManager.getStrVal (PlayerPrefManager.dailyCTime, "")) - DateTime.Now;
		Assert.InRange (window.TotalHours, 23.99, 24);
		Assert.True (DailyChallangePage_BM.isDailyChalLevelPlaying && !DailyChallengeTimer.DailyChallangeActive);
		Assert.Equal (7, LevelsManager.levelToLoad);
		Assert.Equal ("Game", Application.loadedLevelName);
	}

	[Fact]
	public void SharePopupShowsAtNormalSpeedWithItsTweensAndCloses ()
	{
		GameObject popup = Root ("Share");
		oneTimeShare share = popup.AddComponent<oneTimeShare> ();
		share.objectsType1 = new[] { Make ("Panel", popup, 50) };
		share.objectsType2 = new[] { Make ("Button", popup) };
		Time.timeScale = 0.3f;
		share.Open ();
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (-50, share.objectsType1 [0].transform.position.x);
		Engine.Run (0.26f);
		Assert.InRange (share.objectsType1 [0].transform.position.x, -3, 3);
		Assert.Equal (Vector3.zero, share.objectsType2 [0].transform.localScale);
		Engine.Run (1.5f);
		Assert.Equal (new Vector3 (50, 0, 0), share.objectsType1 [0].transform.position);
		Assert.Equal (Vector3.one, share.objectsType2 [0].transform.localScale);
		share.Close ();
		Assert.False (popup.activeSelf);
		share.Open ();
		share.ShareAndUnlock ();
		Assert.False (popup.activeSelf);
	}
}
