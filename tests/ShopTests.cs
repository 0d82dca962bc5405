using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : Scene
{
	static Sprite[] Sprites (int n)
	{
		Sprite[] s = new Sprite[n];
		for (int i = 0; i < n; i++) {
			s [i] = new Sprite ();
		}
		return s;
	}

	[Fact]
	public void LevelSelectionShowsUnlockedLevelsAndGoesOnToTheUpgradePageOrTheOffer ()
	{
		PlayerPrefManager.setIntVal (PlayerPrefManager.levels_Wa_Unlocked, 3);
		GameObject menus = Root ("Menus");
		LevelSelection_BikeMaster page = Add<LevelSelection_BikeMaster> ("Levels", menus);
		page.objs = new[] { Make ("LevelsPage", menus) };
		page.objectsType1 = new[] { Make ("Title", menus), Make ("Back", menus), Make ("UnlockOffer", menus) };
		page.LvlObj = new GameObject[20];
		for (int i = 0; i < 20; i++) {
			page.LvlObj [i] = Make ("Level" + (i + 1), menus);
			Make ("Lock", page.LvlObj [i]);
		}
		page.LvlContent = Make ("Content", menus);
		page.PlayBtnn = Add<Image> ("Play", menus);
		page.LevlNumb_txt = Add<Text> ("Label", menus);
		page.lvlImages = Sprites (6);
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
		Assert.True (page.objs [0].activeSelf);
		Assert.Equal (new[] { false, false, false, true }, System.Array.ConvertAll (page.LvlObj [0..4], b => b.transform.GetChild (0).gameObject.activeSelf));
		Assert.Equal ("LEVEL 3", page.LevlNumb_txt.text);
		Assert.Same (page.lvlImages [3], page.PlayBtnn.sprite);
		Assert.Contains ("interstitial for LvlSelection", log.ToString ());
		page.NextClick ();
		Assert.Equal ("", page.LevlNumb_txt.text);
		Assert.Same (page.lvlImages [4], page.PlayBtnn.sprite);
		Engine.Run (0.6f);
		Assert.Equal ("LEVEL 4", page.LevlNumb_txt.text);
		page.PrevClick ();
		Engine.Run (0.6f);
		Assert.Equal ("LEVEL 3", page.LevlNumb_txt.text);
		Assert.Same (page.lvlImages [3], page.PlayBtnn.sprite);
		page.OpenUpgrade (5);
		Assert.Contains ("item 2 not paid", log.ToString ());
		Assert.Equal (3, PlayerPrefManager.getIntVal (PlayerPrefManager.levels_Wa_Unlocked, 1));
		page.OpenUpgrade (2);
		Assert.True (!page.objs [0].activeSelf && page.upgradeScriptRef.objs [0].activeSelf);
		Assert.Equal (2, LevelSelection_BikeMaster.SelectedLevel);
		page.unlockalllevels ();
		Assert.Equal (new[] { 15, 15 }, new[] { PlayerPrefManager.getIntVal (PlayerPrefManager.levels_Wa_Unlocked, 1), PlayerPrefManager.getIntVal (PlayerPrefManager.levels_Wb_Unlocked, 1) });
		Assert.False (page.objectsType1 [2].activeSelf);
		page.OpenWorldSelection ();
		Assert.True (page.worldSelectionRef.objs [0].activeSelf);
		page.OpenMenu ();
		Assert.True (page.menuScriptRef.objs [0].activeSelf);
	}

	[Fact]
	public void SliderButtonsShowTheirSpriteGrowWhenFocusedAndFadeWhenLocked ()
	{
		GameObject slider = Root ("Slider");
		LevelButtonsCreator_BM creator = Add<LevelButtonsCreator_BM> ("Creator", slider);
		creator._sprits = Sprites (3);
		Transform focus = Make ("Focus", slider).transform;
		LevelSObject near = Button (slider, creator, focus, "2", 3);
		LevelSObject far = Button (slider, creator, focus, "3", 6);
		far.isLock = 1;
		slider.SetActive (true);
		Engine.Frame ();
		Assert.Same (creator._sprits [1], near.skin.sprite);
		near.transform.localScale = far.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
		Engine.Run (0.4f);
		Assert.Equal (1.2f, near.transform.localScale.x);
		Engine.Run (2);
		Assert.Equal (1.5f, near.transform.localScale.x, 2);
		Assert.Equal (1, far.transform.localScale.x, 2);
		Assert.Equal (2, LevelSelection_BikeMaster.SelectedLevel);
		Assert.Equal (new[] { 1, 0.3f }, new[] { near.skin.color.a, far.skin.color.a });
	}

	static LevelSObject Button (GameObject slider, LevelButtonsCreator_BM creator, Transform focus, string number, float x)
	{
		LevelSObject b = Add<LevelSObject> ("Level" + number, slider, x);
		b.levelsBtnCreatorRef = creator;
		b.objToCheck = focus;
		b.lvlNumber = b.gameObject.AddComponent<TextMesh> ();
		b.lvlNumber.text = number;
		b.skin = b.gameObject.AddComponent<SpriteRenderer> ();
		return b;
	}

	UpgradeController_BM Shop (int coins)
	{
		StoreManager.AddCoins (coins, false);
		GameObject menus = Root ("Upgrade");
		UpgradePage_BikeMaster page = Add<UpgradePage_BikeMaster> ("Page", menus);
		page.set2 = Make ("Set2", menus);
		page.showroomCam = Make ("ShowroomCam", menus).transform;
		page.camPoints = new Transform[5];
		BikeUpgrade_Menu showroom = Add<BikeUpgrade_Menu> ("Showroom", menus);
		showroom.bikes = new GameObject[15];
		showroom.helmets = showroom.jackets = showroom.pants = new Texture[15];
		for (int i = 0; i < 15; i++) {
			showroom.bikes [i] = Make ("Bike" + i, menus);
			if (i < 5) {
				page.camPoints [i] = Make ("View" + i, menus, 10 * i + 10).transform;
			}
		}
		RBike_Upgrade r = showroom.rider = Add<RBike_Upgrade> ("Rider", menus);
		r.anim_helmet = r.ragdoll_helmet = r.anim_jacket = r.ragdoll_jacket = r.anim_pant = r.ragdoll_pant = Add<SkinnedMeshRenderer> ("Mesh", menus);
		UpgradeController_BM shop = Add<UpgradeController_BM> ("Controller", menus);
		shop.bikeUpgradeRef = showroom;
		shop.upgradePageRef = page;
		shop.NormalPage = shop.WatchvideoPage = shop.closwatchbtn = shop.bikeDetails = shop.coinImg = shop.nxtBtn = shop.PrevBtn = Make ("Part", menus);
		shop.playButton = Add<Button> ("Play", menus);
		shop.playButton.image = shop.playButton.gameObject.AddComponent<Image> ();
		shop.plyButtonsSkins = Sprites (2);
		shop.itemPriceTxt2 = Add<Text> ("Price", menus);
		shop._NameTxt = Add<Text> ("Name", menus);
		shop.specsArray = new[] { Add<Image> ("Power", menus), Add<Image> ("Grip", menus), Add<Image> ("Control", menus) };
		shop.Power_num = new float[16];
		shop.Grip_num = new float[16];
		shop.Control_num = new float[16];
		for (int i = 0; i < 16; i++) {
			shop.Power_num [i] = i / 20f;
			shop.Grip_num [i] = i / 40f;
			shop.Control_num [i] = i / 80f;
		}
		menus.SetActive (true);
		Engine.Frame ();
		return shop;
	}

	static void Shows (UpgradeController_BM shop, int item, string name, string price)
	{
		Assert.Equal (name, shop._NameTxt.text);
		Assert.Equal (price, shop.itemPriceTxt2.text);
		Assert.Same (shop.plyButtonsSkins [price == "" ? 0 : 1], shop.playButton.image.overrideSprite);
		Assert.Equal (new[] { item / 20f, item / 40f, item / 80f }, System.Array.ConvertAll (shop.specsArray, s => s.fillAmount));
		Assert.True (shop.bikeUpgradeRef.bikes [item - 1].activeSelf);
	}

	[Fact]
	public void ShopBrowsesItemsWithNamesPricesAndSpecsWrappingAround ()
	{
		UpgradeController_BM shop = Shop (0);
		Shows (shop, 1, "1. Stingray VZR", "");
		shop.SelectCategory ("Bike");
		Assert.True (shop.bikeDetails.activeSelf);
		shop.NextItem ();
		Engine.Run (2.3f);
		Shows (shop, 2, "2. Hopper 500 XT", "5000");
		Assert.Equal (10, shop.upgradePageRef.showroomCam.position.x, 3);
		shop.PrevItem ();
		Engine.Run (1.3f);
		shop.PrevItem ();
		Engine.Run (1.3f);
		Shows (shop, 15, "15. pilpit ZX", "200000");
		shop.SelectCategory ("Jersey");
		Assert.False (shop.bikeDetails.activeSelf);
		shop.SelectCategory ("Pack");
		Assert.True (shop.bikeDetails.activeSelf);
	}

	[Fact]
	public void ShopBuysWithEnoughCoinsElseOpensTheStoreOffer ()
	{
		UpgradeController_BM shop = Shop (6000);
		shop.SelectCategory ("Bike");
		shop.chooseItem (2);
		Assert.True (shop.isItemLocked ());
		Assert.Equal (1000, StoreManager.GetCoins ());
		Assert.Equal (0, PlayerPrefManager.getIntArrayVal (PlayerPrefManager.bikesUnlocked, 1, 15) [1]);
		Assert.Equal ("", shop.itemPriceTxt2.text);
		Assert.False (shop.isItemLocked ());
		shop.chooseItem (3);
		Assert.True (shop.isItemLocked ());
		Assert.Contains ("item 1 not paid", log.ToString ());
		Assert.Equal (1000, StoreManager.GetCoins ());
		Assert.Equal ("10000", shop.itemPriceTxt2.text);
	}

	[Fact]
	public void RewardVideoUnlockAllAndSecondBikeKeepTheirUnlocks ()
	{
		UpgradeController_BM shop = Shop (0);
		shop.SelectCategory ("Bike");
		shop.WatchForBike ();
		Assert.Equal (new[] { 0, 1 }, PlayerPrefManager.getIntArrayVal (PlayerPrefManager.bikesUnlocked, 1, 15) [1..3]);
		shop.unlockAll_bikeyes ();
		Assert.All (PlayerPrefManager.getIntArrayVal (PlayerPrefManager.bikesUnlocked, 1, 15), v => Assert.Equal (0, v));
		shop.SelectCategory ("Helmet");
		shop.buy2ndBike ();
		Assert.Equal (new[] { 1, 0, 1 }, PlayerPrefManager.getIntArrayVal (PlayerPrefManager.helmetsUnlocked, 1, 15) [0..3]);
	}
}
