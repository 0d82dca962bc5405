/*
 * Tests for the crash, track and wheel-contact code on the stubbed engine. Each test builds a
 * small object tree, switches it on and calls the collision and trigger handlers by SendMessage
 * instead of through physics. Time moves only with Engine.Frame and Engine.Run, and the checks
 * read flags, velocities, positions and the time scale.
 */
using UnityEngine;
using Xunit;
using static Xunit.Assert;

public class CrashAndTrackTests : Scene
{
	RBike bike;
	Rigidbody ragdollPart;
	Camfollow cam;
	CollisionConverter rock;
	GameObject rockShape;

	/// <summary>
	/// Everything is assigned before the level is switched on. The spine starts kinematic and the
	/// bike moves at (10, 0), so the crash test can see both handed over.
	/// </summary>
	void CrashScene ()
	{
		GameObject level = Inactive ("Level");
		bike = Add<RBike> ("Bike", level);
		bike.gameObject.AddComponent<Rigidbody2D> ().velocity = new Vector2 (10, 0);
		bike.gameObject.AddComponent<RCollisionTester> ();
		bike.animChar = Make ("Rider", bike.gameObject);
		bike.ragdollChar = Inactive ("Ragdoll", bike.gameObject);
		(ragdollPart = Add<Rigidbody> ("Spine", bike.ragdollChar)).isKinematic = true;
		cam = Add<Camfollow> ("Camera", level);
		cam.playerhead = Make ("Head", bike.ragdollChar).transform;
		rock = Add<CollisionConverter> ("Rock", level);
		rock.collider2DObj = Make ("Rock2D", rock.gameObject);
		rock.collider3DObj = Inactive ("Rock3D", rock.gameObject);
		rockShape = Make ("Shape", rock.collider2DObj);
		level.SetActive (true);
		Engine.Frame ();
	}

	void Hit (GameObject other)
	{
		bike.gameObject.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = other });
	}

	[Fact]
	public void RiderHitRagdollsTurnsTheObstacle3DFollowsTheHeadInSlowMotion ()
	{
		CrashScene ();
		Hit (rockShape);
		True (bike.ragdollChar.activeSelf && !bike.animChar.activeSelf && bike.GetComponent<Rigidbody2D> ().isKinematic && !ragdollPart.isKinematic);
		// The (10, 0) comes from the bike's 2D body. Equal uses Vector3.Equals, which allows a
		// difference of up to 1e-5 here.
		Equal (new Vector3 (10, 0, 0), ragdollPart.velocity);
		True (rock.collider3DObj.activeSelf && !rock.collider2DObj.activeSelf);
		Same (cam.playerhead, cam.player);
		string seen = "";
		// The waits add up to 0, 0.6, 0.7, 2.6 and 2.8 s. Slow motion at 0.3 lasts past 0.6 but
		// not past 0.7, and holded goes from 1 to 2 between 2.6 and 2.8.
		foreach (float wait in new[] { 0, 0.6f, 0.1f, 1.9f, 0.2f }) {
			Engine.Run (wait);
			seen += Time.timeScale + "/" + bike.holded + " ";
		}
		Equal ("0.3/1 0.3/1 1/1 1/1 1/2 ", seen);
	}

	[Fact]
	public void OpponentsChangeNothingWaterConvertsStayingConvertsOnlyWhileHolded1AndMultiplayerSkipsTheEffects ()
	{
		CrashScene ();
		rockShape.tag = "Opponent";
		Hit (rockShape);
		True (bike.animChar.activeSelf && bike.holded == 0);
		Collider2D shape = rockShape.AddComponent<BoxCollider2D> ();
		bike.gameObject.SendMessage ("OnTriggerStay2D", shape);
		False (rock.collider3DObj.activeSelf);
		// Entering an object with this name crashes the rider and sets holded to 1, after which
		// the same stay message converts the rock.
		bike.gameObject.SendMessage ("OnTriggerEnter2D", Add<BoxCollider2D> ("waterTrigger (2)", null));
		True (bike.ragdollChar.activeSelf && bike.holded == 1);
		bike.gameObject.SendMessage ("OnTriggerStay2D", shape);
		True (rock.collider3DObj.activeSelf);
		rockShape.tag = "Untagged";
		Menu_BikeMaster.IsMultiPlayer = true;
		Hit (rockShape);
		True (Time.timeScale == 1 && cam.player != cam.playerhead);
	}

	/// <summary>
	/// The children come in the order the test reads by index: 0 is Start with its collider off, 1
	/// is End 100 on, and 2 is the NextTrack checkpoint halfway.
	/// </summary>
	static GameObject Track (string name, GameObject parent, float x)
	{
		GameObject track = Make (name, parent, x, 3);
		Add<BoxCollider2D> ("Start", track, x).enabled = false;
		Make ("End", track, x + 100);
		Add<BoxCollider2D> ("NextTrack", track, x + 50);
		return track;
	}

	[Fact]
	public void CheckpointsMoveTheNextTrackToTheCurrentEndInACycle ()
	{
		GameObject level = Inactive ("Level");
		RCollisionTester rider = Add<RCollisionTester> ("Bike", level);
		ColliderManager tracks = Add<ColliderManager> ("Tracks", level);
		GameObject start = Track ("StartTrack", level, 0);
		tracks.LevelTracks = new[] { Track ("Track1", level, 500), Track ("Track2", level, 900) };
		level.SetActive (true);
		Engine.Frame ();
		// Start ends at 100, so Track1 moves there from 500. Its end is then at 200, where Track2
		// goes, and Track2 ends at 300, where Track1 goes again.
		float[] xs = { 100, 200, 300 };
		GameObject[] current = { start, tracks.LevelTracks [0], tracks.LevelTracks [1] };
		for (int i = 0; i < 3; i++) {
			GameObject checkpoint = current [i].transform.GetChild (2).gameObject;
			rider.gameObject.SendMessage ("OnTriggerEnter2D", checkpoint.GetComponent<Collider2D> ());
			False (checkpoint.activeSelf);
			True (i == 0 || current [i - 1].transform.GetChild (2).gameObject.activeSelf);
			Equal (new Vector3 (xs [i], 3, 0), tracks.LevelTracks [i % 2].transform.position);
		}
		Equal (new[] { true, false }, System.Array.ConvertAll (tracks.LevelTracks, t => t.transform.GetChild (0).GetComponent<BoxCollider2D> ().enabled));
		tracks.Layer0 = new[] { Make ("Near", level) };
		tracks.Layer1 = new[] { Make ("Far", level) };
		tracks.ManageLayer (1);
		bool shown = tracks.Layer1 [0].activeSelf && !tracks.Layer0 [0].activeSelf;
		tracks.ManageLayer (0);
		True (shown && tracks.Layer0 [0].activeSelf && !tracks.Layer1 [0].activeSelf);
		// y becomes -2, not 3 - 2 = 1, because the argument sets the height rather than shifting
		// it.
		tracks.MoveObjects (-2);
		Equal (new Vector3 (300, -2, 0), tracks.LevelTracks [0].transform.localPosition);
	}

	[Fact]
	public void WheelContactFlags ()
	{
		GameObject level = Inactive ("Level");
		CollisionTester2D front = Add<CollisionTester2D> ("coll_front_wheel", level);
		CollisionTester2D rear = Add<CollisionTester2D> ("coll_rear_wheel", level);
		level.SetActive (true);
		Engine.Frame ();
		front.gameObject.SendMessage ("OnCollisionStay2D");
		True (CollisionTester2D.front_collided && !CollisionTester2D.rear_collided);
		rear.gameObject.SendMessage ("OnCollisionStay2D");
		True (CollisionTester2D.rear_collided);
		// One frame clears both flags, so they show contact only for the frame of the message.
		Engine.Frame ();
		False (CollisionTester2D.front_collided || CollisionTester2D.rear_collided);
	}
}
