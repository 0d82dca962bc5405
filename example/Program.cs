// The start: does Unity's part for the play scene (builds it from the game's classes, runs its frames,
// hands in the contacts physics would report) and prints what the game does at each step.
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Adds a new object to the scene, puts it under parent when one is given, then sets its world
	/// position to (x, y, 0).
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject g = new GameObject (name);
		if (parent) {
			g.transform.parent = parent.transform;
		}
		g.transform.position = new Vector3 (x, y, 0);
		return g;
	}

	/// <summary>A track from x to x + 100: child 0 its start collider, child 1 its end, child 2 its NextTrack checkpoint.</summary>
	static GameObject Track (string name, GameObject parent, float x)
	{
		GameObject track = Make (name, parent, x);
		Make ("Start", track, x).AddComponent<BoxCollider2D> ();
		Make ("End", track, x + 100);
		Make ("NextTrack", track, x + 50).AddComponent<BoxCollider2D> ();
		return track;
	}

	public static void Main ()
	{
		// The level stays inactive while it is built, so no component's Awake or OnEnable runs
		// before its fields are filled; they all run together when it is switched on below.
		GameObject level = Make ("Level");
		level.SetActive (false);

		// The retry step finds the new bike by this exact name.
		GameObject bike = Make ("modified_arj5_3_orgnew(Clone)", level, 0, 2);
		Rigidbody2D body = bike.AddComponent<Rigidbody2D> ();
		body.velocity = new Vector2 (10, 0);
		RBike rbike = bike.AddComponent<RBike> ();
		bike.AddComponent<Motorcycle_Controller> ();
		bike.AddComponent<RCollisionTester> ();
		rbike.animChar = Make ("Rider", bike);
		rbike.ragdollChar = Make ("Ragdoll", bike);
		// The ragdoll starts off. The kinematic Spine body under it stays out of
		// RBike.ConvertBodyTo3D's reach until the ragdoll is on, because the child search skips
		// inactive objects.
		rbike.ragdollChar.SetActive (false);
		GameObject head = Make ("Head", rbike.ragdollChar, 0, 3);
		head.AddComponent<Rigidbody2D> ();
		Make ("Spine", rbike.ragdollChar, 0, 2.5f).AddComponent<Rigidbody> ().isKinematic = true;
		// The jump trigger receives this 3D collider at step 2.
		Collider bikeBody = Make ("BikeBody", bike).AddComponent<Collider> ();

		Camfollow cam = Make ("Main Camera", level, -6, 5).AddComponent<Camfollow> ();
		cam.playerhead = head.transform;

		CheckDyanmicobjects jump = Make ("JumpTrigger", level, 20, 0).AddComponent<CheckDyanmicobjects> ();
		jump._Currentobjecttype = CheckDyanmicobjects.Typeofobject.Normaljump;
		jump.Jumpanim = Make ("Ramp", level, 20, 0).AddComponent<Animator> ();

		ColliderManager tracks = Make ("Tracks", level).AddComponent<ColliderManager> ();
		tracks.StartPoint = Track ("StartTrack", tracks.gameObject, 0);
		// The tracks sit 400 apart. Child 2 of each is its NextTrack checkpoint, which step 3
		// sends to the bike.
		tracks.LevelTracks = new[] { Track ("Track1", tracks.gameObject, 400), Track ("Track2", tracks.gameObject, 800) };

		GameObject obstacle = Make ("Rock", level, 60, 0);
		CollisionConverter converter = obstacle.AddComponent<CollisionConverter> ();
		converter.collider2DObj = Make ("Rock2D", obstacle);
		converter.collider3DObj = Make ("Rock3D", obstacle);
		converter.collider3DObj.SetActive (false);
		GameObject rockPart = Make ("RockShape", converter.collider2DObj);

		Crashsetup setup = Make ("Crashsetup", level).AddComponent<Crashsetup> ();
		setup.themes = new[] { Make ("Desert", level), Make ("Snow", level) };
		Make ("Playerpos", level, 0, 2);
		Collider2D crashZone = Make ("Crash", level).AddComponent<BoxCollider2D> ();
		Make ("Canyon floor", level, 0, -40);
		GameObject failObj = Make ("Levelfail", level);
		Levelfail fail = failObj.AddComponent<Levelfail> ();
		fail.enabled = false;
		fail.pageObjs = new[] { Make ("FailPage", failObj) };
		fail.pageObjs [0].SetActive (false);

		level.SetActive (true);
		// One second is 50 frames of 0.02 s, enough for every Start and some updates to run.
		Engine.Run (1);
		print ("1. Riding at " + body.velocity + "; the chase camera is at " + cam.transform.position + ", looking along " + cam.transform.forward);
		print ("   the crash zone sits at y " + crashZone.transform.position.y + ", 30 under the canyon floor");

		jump.gameObject.SendMessage ("OnTriggerEnter", bikeBody);
		print ("2. Jump trigger: bike velocity " + body.velocity + ", ramp animation " + string.Join (",", jump.Jumpanim.triggers));

		foreach (GameObject track in new[] { tracks.StartPoint, tracks.LevelTracks [0], tracks.LevelTracks [1] }) {
			// The track is chosen before its checkpoint is passed, so the line shows where that
			// same track ended up afterwards.
			GameObject next = tracks.LevelTracks [ColliderManager.TrackCount];
			bike.SendMessage ("OnTriggerEnter2D", track.transform.GetChild (2).GetComponent<Collider2D> ());
			print ("3. " + track.name + "'s NextTrack checkpoint, now " + (track.transform.GetChild (2).gameObject.activeSelf ? "on" : "off") + ": " + next.name + " moves to x " + next.transform.position.x);
		}

		// The contact names RockShape, a grandchild of Rock, not Rock itself, which holds the
		// CollisionConverter.
		bike.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = rockPart });
		print ("4. Rider hits the rock: ragdoll " + (rbike.ragdollChar.activeSelf ? "on" : "off") + ", holded " + rbike.holded + ", bike body kinematic " + body.isKinematic + ", rock 3D " + converter.collider3DObj.activeSelf + ", camera follows " + cam.player.name + ", time scale " + Time.timeScale);
		// Run counts frames in unscaled seconds, for example 1 s gives 50 frames and 2.2 s gives
		// 110. Each frame's deltaTime is multiplied by the time scale, so slow motion changes no
		// frame count.
		Engine.Run (1);
		print ("   slow motion over: time scale " + Time.timeScale);
		Engine.Run (2.2f);
		print ("   crash camera settled: holded " + rbike.holded);

		bike.SendMessage ("OnTriggerEnter2D", crashZone);
		print ("5. Falls into the Crash zone: Motorcycle_Controller.crash " + Motorcycle_Controller.crash);
		// The crash flag is set as soon as the contact arrives, but the fail page only appears
		// after a frame has run the updates.
		Engine.Frame ();
		print ("   next frame: fail page " + (fail.pageObjs [0].activeSelf ? "shown" : "hidden") + ", crash flag " + Motorcycle_Controller.crash);

		fail.Retry ();
		// Ten frames give the retry coroutine time to run before the new bike is looked up.
		Engine.Run (0.2f);
		// Find takes the first active object of this name in the scene list, and a destroyed
		// object has left that list.
		GameObject newBike = GameObject.Find ("modified_arj5_3_orgnew(Clone)");
		print ("6. Retry: fail page " + (fail.pageObjs [0].activeSelf ? "shown" : "hidden") + ", old bike destroyed " + !bike + ", new bike at " + newBike.transform.position + " (Playerpos)");
	}

	/// <summary>
	/// The marker tells these lines apart from Debug.Log output, which goes to the same console
	/// unmarked.
	/// </summary>
	static void print (string line)
	{
		System.Console.WriteLine (">> " + line);
	}
}
