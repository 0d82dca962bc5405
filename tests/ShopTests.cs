/*
 * Covers the level selection page, the level slider buttons and the upgrade shop. Shop gives coins
 * first, then builds a page with five camera points, a showroom of 15 bikes and a controller with
 * spec tables. Locks reads the 15-entry unlock array for a key, where 1 means locked. Shows checks
 * the name, price, play button skin, spec fills and visible bike for a one-based item.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Xunit.Assert;

public class ShopTests : Scene
{
	static Sprite[] Sprites (int n)
	{
		// The array only sets the count, because every element is replaced with a new sprite.
		return Array.ConvertAll (new Sprite[n], s => new Sprite ());
	}

	[Fact]
	public void LevelSelectionShowsUnlockedLevelsAndGoesOnToTheUpgradePageOrTheOffer ()
	{
		PlayerPrefManager.setIntVal (PlayerPrefManager.levels_Wa_Unlocked, 3);
		GameObject menus = Inactive ("Menus");
		LevelSelection_BikeMaster page = Add<LevelSelection_BikeMaster> ("Levels", menus);
		page.objs = new[] { Make ("LevelsPage", menus) };
		page.objectsType1 = new[] { Make ("Title", menus), Make ("Back", menus), Make ("UnlockOffer", menus) };
		page.LvlObj = new GameObject[20];
		for (int i = 0; i < 20; i++) {
			page.LvlObj [i] = Make ("Level" + (i + 1), menus);
			// Each level's first child is its lock, which the page shows or hides.
			Make ("Lock", page.LvlObj [i]);
		}
		page.LvlContent = Make ("Content", menus);
		page.PlayBtnn = Add<Image> ("Play", menus);
		page.LevlNumb_txt = Add<Text> ("Label", menus);
		page.lvlImages = Sprites (16);
		page.menuScriptRef = Add<Menu_BikeMaster> ("Menu", menus);
		page.menuScriptRef.objs = new[] { Make ("MenuPage", menus) };
		page.worldSelectionRef = Add<SelectWorld_BM> ("Worlds", menus);
		page.worldSelectionRef.objs = new[] { Make ("WorldsPage", menus) };
		page.upgradeScriptRef = Add<UpgradePage_BikeMaster> ("Upgrade", menus);
		page.upgradeScriptRef.set2 = Make ("Set2", menus);
		page.upgradeScriptRef.objs = new[] { Make ("UpgradePage", menus) };
		menus.SetActive (true);
		Engine.Frame ();
		page.Open ();
		True (page.objs [0].activeSelf);
		// With 3 levels unlocked, the locks of levels 1 to 3 are hidden and level 4's is shown.
		Equal (new[] { false, false, false, true }, Array.ConvertAll (page.LvlObj [0..4], b => b.transform.GetChild (0).gameObject.activeSelf));
		// Level n shows lvlImages[n], so level 3 uses index 3.
		Equal (("LEVEL 3", page.lvlImages [3]), (page.LevlNumb_txt.text, page.PlayBtnn.sprite));
		Contains ("interstitial for LvlSelection", log.ToString ());
		page.NextClick ();
		// Next clears the label at once and changes the sprite. The label reads LEVEL 4 after 0.6
		// s.
		Equal (("", page.lvlImages [4]), (page.LevlNumb_txt.text, page.PlayBtnn.sprite));
		Engine.Run (0.6f);
		Equal ("LEVEL 4", page.LevlNumb_txt.text);
		page.PrevClick ();
		Engine.Run (0.6f);
		Equal ("LEVEL 3", page.LevlNumb_txt.text);
		page.OpenUpgrade (5);
		Contains ("item 2 not paid", log.ToString ());
		// Level 5 is locked, so a purchase is tried and logged as not paid, and the unlock count
		// stays at 3.
		Equal (3, PlayerPrefs.GetInt ("levels_Wa_Unlocked"));
		page.OpenUpgrade (2);
		// An unlocked level opens the upgrade page and becomes the selected level.
		Equal ((false, true, 2), (page.objs [0].activeSelf, page.upgradeScriptRef.objs [0].activeSelf, LevelSelection_BikeMaster.SelectedLevel));
		page.PrevClick ();
		page.PrevClick ();
		// Two steps back from level 3 reach level 1 and lvlImages[1].
		Same (page.lvlImages [1], page.PlayBtnn.sprite);
		page.unlockalllevels ();
		// Unlocking all sets both worlds to 15 and hides the unlock offer.
		Equal (new[] { 15, 15 }, new[] { PlayerPrefs.GetInt ("levels_Wa_Unlocked"), PlayerPrefs.GetInt ("levels_Wb_Unlocked") });
		False (page.objectsType1 [2].activeSelf);
		page.Open ();
		page.Open ();
		page.NextClick ();
		// After unlocking all, Next ends with the content at x -10000 and the last image,
		// lvlImages[15].
		Equal ((-10000f, page.lvlImages [15]), (page.LvlContent.transform.localPosition.x, page.PlayBtnn.sprite));
		page.OpenWorldSelection ();
		True (page.worldSelectionRef.objs [0].activeSelf);
		page.OpenMenu ();
		True (page.menuScriptRef.objs [0].activeSelf);
	}

	[Fact]
	public void SliderButtonsShowTheirSpriteGrowWhenFocusedAndFadeWhenLocked ()
	{
		GameObject slider = Inactive ("Slider");
		LevelButtonsCreator_BM creator = Add<LevelButtonsCreator_BM> ("Creator", slider);
		creator._sprits = Sprites (3);
		Transform focus = Make ("Focus", slider).transform;
		LevelSObject near = Button (slider, creator, focus, "2", 3);
		LevelSObject far = Button (slider, creator, focus, "3", 6);
		far.isLock = 1;
		slider.SetActive (true);
		Engine.Frame ();
		// Button "2" gets _sprits[1], so the number minus one picks the sprite.
		Same (creator._sprits [1], near.skin.sprite);
		near.transform.localScale = far.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
		Engine.Run (0.4f);
		Equal (1.2f, near.transform.localScale.x);
		Engine.Run (2);
		// After 2.4 s the near button, 3 from the focus, grows to 1.5 and selects level 2. The far
		// one shrinks to 1, and being locked it fades to alpha 0.3.
		Equal ((1.5f, 1f, 2, 1f, 0.3f), (MathF.Round (near.transform.localScale.x, 2), MathF.Round (far.transform.localScale.x, 2), LevelSelection_BikeMaster.SelectedLevel, near.skin.color.a, far.skin.color.a));
	}

	static LevelSObject Button (GameObject slider, LevelButtonsCreator_BM creator, Transform focus, string number, float x)
	{
		LevelSObject b = Add<LevelSObject> ("Level" + number, slider, x);
		b.levelsBtnCreatorRef = creator;
		b.objToCheck = focus;
		(b.lvlNumber = b.gameObject.AddComponent<TextMesh> ()).text = number;
		b.skin = b.gameObject.AddComponent<SpriteRenderer> ();
		return b;
	}

	UpgradeController_BM Shop (int coins)
	{
		StoreManager.AddCoins (coins, false);
		GameObject menus = Inactive ("Upgrade");
		UpgradePage_BikeMaster page = Add<UpgradePage_BikeMaster> ("Page", menus);
		page.set2 = Make ("Set2", menus);
		page.showroomCam = Make ("ShowroomCam", menus).transform;
		page.camPoints = new Transform[5];
		BikeUpgrade_Menu showroom = Add<BikeUpgrade_Menu> ("Showroom", menus);
		showroom.bikes = new GameObject[15];
		// A single array serves for all three garment kinds.
		showroom.helmets = showroom.jackets = showroom.pants = new Texture[15];
		for (int i = 0; i < 15; i++) {
			showroom.bikes [i] = Make ("Bike" + i, menus);
			if (i < 5) {
				// Camera points sit at x 10, 20, 30, 40 and 50.
				page.camPoints [i] = Make ("View" + i, menus, 10 * i + 10).transform;
			}
		}
		RBike_Upgrade r = showroom.rider = Add<RBike_Upgrade> ("Rider", menus);
		r.anim_helmet = r.ragdoll_helmet = r.anim_jacket = r.ragdoll_jacket = r.anim_pant = r.ragdoll_pant = Add<SkinnedMeshRenderer> ("Mesh", menus);
		UpgradeController_BM shop = Add<UpgradeController_BM> ("Controller", menus);
		shop.bikeUpgradeRef = showroom;
		shop.upgradePageRef = page;
		// Every page part is the same object, so showing or hiding one shows or hides them all.
		shop.NormalPage = shop.WatchvideoPage = shop.closwatchbtn = shop.bikeDetails = shop.coinImg = shop.nxtBtn = shop.PrevBtn = Make ("Part", menus);
		(shop.playButton = Add<Button> ("Play", menus)).image = Add<Image> ("PlayImage", menus);
		shop.plyButtonsSkins = Sprites (2);
		shop.itemPriceTxt2 = Add<Text> ("Price", menus);
		shop._NameTxt = Add<Text> ("Name", menus);
		shop.specsArray = new[] { Add<Image> ("Power", menus), Add<Image> ("Grip", menus), Add<Image> ("Control", menus) };
		shop.Power_num = new float[16];
		for (int i = 0; i < 16; i++) {
			shop.Power_num [i] = i / 20f;
		}
		shop.Grip_num = Array.ConvertAll (shop.Power_num, v => v / 2);
		// Power is i/20, grip i/40 and control i/80, the values Shows expects for item i.
		shop.Control_num = Array.ConvertAll (shop.Power_num, v => v / 4);
		menus.SetActive (true);
		Engine.Frame ();
		return shop;
	}

	static int[] Locks (string key)
	{
		// Missing entries read as 1, locked, across 15 slots.
		return PlayerPrefManager.getIntArrayVal (key, 1, 15);
	}

	static void Shows (UpgradeController_BM shop, int item, string name, string price)
	{
		Equal (name, shop._NameTxt.text);
		Equal (price, shop.itemPriceTxt2.text);
		// Skin 0 is for an owned item with no price and skin 1 for one with a price.
		Same (shop.plyButtonsSkins [price == "" ? 0 : 1], shop.playButton.image.overrideSprite);
		Equal (new[] { item / 20f, item / 40f, item / 80f }, Array.ConvertAll (shop.specsArray, s => s.fillAmount));
		True (shop.bikeUpgradeRef.bikes [item - 1].activeSelf);
	}

	[Fact]
	public void ShopBrowsesItemsWithNamesPricesAndSpecsWrappingAround ()
	{
		UpgradeController_BM shop = Shop (0);
		Shows (shop, 1, "1. Stingray VZR", "");
		shop.SelectCategory ("Bike");
		True (shop.bikeDetails.activeSelf);
		shop.NextItem ();
		Engine.Run (2.3f);
		Shows (shop, 2, "2. Hopper 500 XT", "5000");
		Equal (10, shop.upgradePageRef.showroomCam.position.x, 3);
		shop.PrevItem ();
		Engine.Run (1.3f);
		shop.PrevItem ();
		Engine.Run (1.3f);
		// Two steps back from item 2 wrap around to item 15.
		Shows (shop, 15, "15. pilpit ZX", "200000");
		shop.SelectCategory ("Jersey");
		False (shop.bikeDetails.activeSelf);
		shop.chooseItem (3);
		// Choosing item 3 under Jersey sets the jacket menu to 3.
		Equal (3, shop.bikeUpgradeRef.current_jacketMenu);
		shop.SelectCategory ("Pack");
		True (shop.bikeDetails.activeSelf);
	}

	[Fact]
	public void ShopBuysWithEnoughCoinsElseOpensTheStoreOffer ()
	{
		UpgradeController_BM shop = Shop (6000);
		shop.SelectCategory ("Bike");
		shop.chooseItem (2);
		True (shop.isItemLocked ());
		// The first isItemLocked call reports locked and buys item 2 for 5000: 6000 − 5000 = 1000
		// left, slot 1 unlocked and its price cleared.
		Equal ((1000, 0, ""), (StoreManager.GetCoins (), Locks (PlayerPrefManager.bikesUnlocked) [1], shop.itemPriceTxt2.text));
		False (shop.isItemLocked ());
		shop.chooseItem (3);
		True (shop.isItemLocked ());
		Contains ("item 1 not paid", log.ToString ());
		// Item 3 costs 10000, more than the 1000 left, so the store offer is logged and the coins
		// stay at 1000.
		Equal ((1000, "10000"), (StoreManager.GetCoins (), shop.itemPriceTxt2.text));
	}

	[Fact]
	public void RewardVideoUnlockAllAndSecondBikeKeepTheirUnlocks ()
	{
		UpgradeController_BM shop = Shop (0);
		shop.SelectCategory ("Bike");
		shop.WatchForBike ();
		// Watching a video unlocks bike 2 only, while bike 3 stays locked.
		Equal (new[] { 0, 1 }, Locks (PlayerPrefManager.bikesUnlocked) [1..3]);
		shop.unlockAll_bikeyes ();
		All (Locks (PlayerPrefManager.bikesUnlocked), v => Equal (0, v));
		shop.SelectCategory ("Helmet");
		shop.buy2ndBike ();
		// Buying the second bike under Helmet unlocks helmet slot 1 only.
		Equal (new[] { 1, 0, 1 }, Locks (PlayerPrefManager.helmetsUnlocked) [0..3]);
	}
}
