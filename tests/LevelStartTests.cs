/*
 * Checks how a level starts and the pieces inside it. The crash setup picks the skybox and theme
 * from Menu.skyboxnumber and places the crash zone under the level. A crash shows the fail page,
 * and Retry brings back a new bike. A lift returns after a layer 8 body leaves it, and the upgrade
 * menu dresses both rider models. Level builds an inactive root with objects that components find
 * by name, activates it and runs one frame so start-up code runs.
 */
using UnityEngine;
using Xunit;
using static Xunit.Assert;

public class LevelStartTests : Scene
{
	Crashsetup setup;
	Levelfail fail;
	GameObject bike;

	void Level (float floorY = 0)
	{
		GameObject level = Inactive ("Level");
		// Stands for the parser carried over from the menu, and lives on its own object outside
		// the level.
		LevelParser.mee = Inactive ("Kept from the menu").AddComponent<LevelParser> ();
		// Index 1 selects the second skybox and the second theme, which the first theory asserts.
		Menu.skyboxnumber = 1;
		setup = Add<Crashsetup> ("Crashsetup", level);
		setup.skybox = new[] { new Material (), new Material () };
		setup.themes = new[] { Make ("Desert", level), Make ("Snow", level) };
		// The retry test later looks up the respawned bike by this exact clone name.
		bike = Make ("modified_arj5_3_orgnew(Clone)", level, 5, 2);
		bike.AddComponent<Motorcycle_Controller> ();
		Make ("Playerpos", level, 0, 2);
		Make ("Crash", level).AddComponent<BoxCollider2D> ();
		// Lies on layer 8 at y -100 and is left out of the lowest-object search, otherwise the
		// crash zone would sit at -130.
		Make ("Hidden floor", level, 0, -100).layer = 8;
		Make ("Floor", level, 0, floorY);
		fail = Add<Levelfail> ("Levelfail", level);
		fail.enabled = false;
		fail.pageObjs = new[] { Inactive ("FailPage", fail.gameObject) };
		level.SetActive (true);
		Engine.Frame ();
	}

	/// <summary>
	/// With the floor at -40, the crash zone sits 30 lower, at -70. A floor at -5 is not below -6,
	/// so the zone goes to -30.
	/// </summary>
	[Theory]
	[InlineData (-40f, -70f)]
	[InlineData (-5f, -30f)]
	public void CrashZoneGoes30UnderTheLowestDefaultLayerObjectBelowMinus6 (float floorY, float crashY)
	{
		Level (floorY);
		Equal (crashY, GameObject.Find ("Crash").transform.position.y);
		Same (setup.skybox [1], RenderSettings.skybox);
		True (setup.themes [1].activeSelf && !setup.themes [0].activeSelf);
	}

	[Theory]
	[InlineData (false, 0, 2)]
	[InlineData (true, 40, 6)]
	public void FallingIntoTheCrashZoneShowsTheFailPageOnceAndRetryBringsANewBike (bool savedPoint, float x, float y)
	{
		Level ();
		// Without a saved point the bike respawns at Playerpos (0, 2). With one, it respawns at
		// bikeposNew (40, 6).
		tireCamSwitch.savedPoint = savedPoint;
		tireCamSwitch.bikeposNew = new Vector3 (40, 6, 0);
		// SendMessage calls the bike's trigger handler directly, as if it had fallen into the
		// crash collider.
		bike.SendMessage ("OnTriggerEnter2D", GameObject.Find ("Crash").GetComponent<Collider2D> ());
		True (Motorcycle_Controller.crash);
		Engine.Frame ();
		// One frame later the page is shown and the crash flag is cleared, which keeps the page
		// from opening a second time.
		True (fail.enabled && fail.pageObjs [0].activeSelf && !Motorcycle_Controller.crash);
		fail.Retry ();
		Engine.Run (0.06f);
		// At 0.06 s the page is hidden but the old bike still exists.
		True (!fail.enabled && !fail.pageObjs [0].activeSelf && bike);
		Engine.Run (0.06f);
		// At 0.12 s the old bike is gone (Unity's bool test is false for destroyed objects) and a
		// new clone stands at the respawn point.
		False (bike);
		Equal (new Vector3 (x, y, 0), GameObject.Find ("modified_arj5_3_orgnew(Clone)").transform.position);
	}

	[Fact]
	public void LiftReturns10sAfterALayer8BodyLeaves ()
	{
		// Rest height is y 1, the height the lift must return to.
		GameObject lift = Make ("Lift", Inactive ("Level"), 0, 1);
		Disablelift reset = Add<Disablelift> ("Platform", lift);
		lift.transform.parent.gameObject.SetActive (true);
		Engine.Frame ();
		lift.transform.position = new Vector3 (0, 9, 0);
		// The crate is on the default layer, so its leaving starts no return, and the lift stays
		// at 9 even after 11 s.
		reset.gameObject.SendMessage ("OnCollisionExit", new Collision { gameObject = Make ("Crate") });
		Engine.Run (11);
		Equal (9, lift.transform.position.y);
		GameObject rider = Make ("Rider");
		rider.layer = 8;
		reset.gameObject.SendMessage ("OnCollisionExit", new Collision { gameObject = rider });
		Engine.Run (9.9f);
		Equal (9, lift.transform.position.y);
		// The return fires between 9.9 s and 10.1 s after the layer 8 rider leaves.
		Engine.Run (0.2f);
		Equal (1, lift.transform.position.y);
	}

	[Fact]
	public void OutfitGoesOnTheAnimatedAndTheRagdollRider ()
	{
		GameObject showroom = Inactive ("Showroom");
		BikeUpgrade_Menu menu = Add<BikeUpgrade_Menu> ("Bikes", showroom);
		menu.bikes = new[] { Make ("Bike1", showroom), Make ("Bike2", showroom), Make ("Bike3", showroom) };
		menu.rider = Add<RBike_Upgrade> ("Rider", showroom);
		SkinnedMeshRenderer[] meshes = new SkinnedMeshRenderer[6];
		for (int i = 0; i < 6; i++) {
			meshes [i] = Add<SkinnedMeshRenderer> ("Mesh" + i, showroom);
		}
		RBike_Upgrade r = menu.rider;
		r.anim_helmet = meshes [0]; r.ragdoll_helmet = meshes [1];
		r.anim_jacket = meshes [2]; r.ragdoll_jacket = meshes [3];
		r.anim_pant = meshes [4]; r.ragdoll_pant = meshes [5];
		menu.helmets = new[] { new Texture (), new Texture (), new Texture () };
		menu.jackets = new[] { new Texture (), new Texture () };
		menu.pants = new[] { new Texture (), new Texture () };
		showroom.SetActive (true);
		// Menu indices are one-based: bike 2, helmet 3 and pant 2 select bikes[1], helmets[2] and
		// pants[1]. Jackets keep their default and show jackets[0].
		menu.current_bikeMenu = 2;
		menu.current_helmetMenu = 3;
		menu.current_pantMenu = 2;
		menu.UpdateBike ();
		Equal (new[] { false, true, false }, System.Array.ConvertAll (menu.bikes, b => b.activeSelf));
		// Each texture must land on both the animated and the ragdoll mesh of the same garment.
		Texture[] worn = { menu.helmets [2], menu.helmets [2], menu.jackets [0], menu.jackets [0], menu.pants [1], menu.pants [1] };
		Equal (worn, System.Array.ConvertAll (meshes, m => m.material.mainTexture));
	}
}
