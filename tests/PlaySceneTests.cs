/*
 * Covers the play scene: the chase camera, the crash camera and each trigger kind of
 * CheckDyanmicobjects. ChaseScene makes a bike moving at 10 units per second with a camera at
 * (-10, 5). Trigger builds one trigger with every field any kind may touch, so each kind runs on
 * the same scene. Enter fires it with the collider named BikeBody. The static using brings
 * Typeofobject into scope.
 */
using UnityEngine;
using Xunit;
using static Xunit.Assert;
using static CheckDyanmicobjects;

public class PlaySceneTests : Scene
{
	Camfollow ChaseScene (out GameObject bike)
	{
		GameObject level = Inactive ("Level");
		bike = Make ("Bike", level);
		bike.AddComponent<Rigidbody2D> ().velocity = new Vector2 (10, 0);
		bike.AddComponent<RBike> ();
		Camfollow cam = Add<Camfollow> ("Camera", level, -10, 5);
		level.SetActive (true);
		return cam;
	}

	[Theory]
	[InlineData (false, 5)]
	[InlineData (true, 25)]
	public void ChaseCameraTrailsBehindAndAboveAtTheIntroSpeedThenTheBikesAndLTogglesLongView (bool savePoint, float introSpeed)
	{
		// The base constructor resets savepoint to Vector3.one. Setting another point raises the
		// intro speed from 5 to 25.
		if (savePoint) {
			GameController.savepoint = new Vector3 (4, 2, 0);
		}
		Camfollow cam = ChaseScene (out GameObject bike);
		Engine.Run (1);
		Equal (introSpeed, cam.Camspeed);
		Engine.Run (7);
		// By 8 s the camera speed has moved from the intro value to the bike's 10, within 3
		// decimals.
		Equal (10, cam.Camspeed, 3);
		Vector3 p = cam.transform.position;
		InRange (p.y, 3, 3.2f);
		True (p.z < -4);
		Vector3 toBike = bike.transform.position - p;
		// The camera trails 3 to 3.2 above and more than 4 behind. Its forward, scaled to the
		// distance, lands within 0.01 of the bike, so it looks straight at it.
		True (Vector3.Distance (cam.transform.forward * toBike.magnitude, toBike) < 0.01f);
		Input.Press (KeyCode.L);
		Engine.Run (4);
		Equal (new[] { 6f, 15f }, new[] { cam.height, cam.distance });
		Input.Press (KeyCode.L);
		Engine.Run (4);
		// L switches height and distance to 6 and 15, and pressing it again restores 3 and 6.
		Equal (new[] { 3f, 6f }, new[] { cam.height, cam.distance });
	}

	[Fact]
	public void CrashCameraKeepsItsDirectionAtDistance5ClosingHalfTheGap ()
	{
		GameObject level = Inactive ("Level");
		Transform target = Make ("Head", level).transform;
		RCamFollow cam = Add<RCamFollow> ("Camera", level, 3, 4);
		cam.Target = target;
		level.SetActive (true);
		Engine.Frame ();
		target.position = new Vector3 (10, 0, 0);
		Engine.Frame ();
		// The offset (3, 4) from the target has length 5, so the goal for a target at (10, 0, 0)
		// is (13, 4). One frame closes half the gap, giving x = 3 + 5 = 8.
		Equal (new Vector3 (8, 4, 0), cam.transform.position);
		Engine.Run (1);
		// After a second the camera has reached the goal, (13, 4, 0).
		Equal (new Vector3 (13, 4, 0), cam.transform.position);
	}

	Rigidbody2D bikeBody;
	Rigidbody wheel;
	Collider bikeCollider;

	CheckDyanmicobjects Trigger (Typeofobject kind)
	{
		GameObject level = Inactive ("Level");
		GameObject bike = Make ("Bike", level);
		// Turned 90 degrees so the bike's up points along -x, which is why a jump lowers the x
		// velocity to 10 minus the rise.
		bike.transform.eulerAngles = new Vector3 (0, 0, 90);
		bike.AddComponent<RBike> ();
		(bikeBody = bike.AddComponent<Rigidbody2D> ()).velocity = new Vector2 (10, 0);
		(wheel = Add<Rigidbody> ("Wheel", bike)).velocity = Vector3.one;
		bikeCollider = Add<Collider> ("BikeBody", bike);
		CheckDyanmicobjects t = Add<CheckDyanmicobjects> ("Trigger", level);
		t._Currentobjecttype = kind;
		// The tests check this source for sounds played by the blast, path and enable kinds.
		t.gameObject.AddComponent<AudioSource> ();
		t.Jumpanim = Add<Animator> ("Ramp", level);
		(t.Sphereobj = Add<Rigidbody> ("Sphere", level)).isKinematic = true;
		(t.Bodyobj = Add<Rigidbody2D> ("Body", level)).isKinematic = true;
		t.Disableobject = Make ("Intact", level);
		t.Enableobject = Make ("Broken", level);
		t.Objectotbeenable = Inactive ("Hidden", level);
		(t.Barellobjs = new[] { Add<Rigidbody> ("Barrel", level, 5) }) [0].isKinematic = true;
		t.Allfireobjs = new[] { Inactive ("Fire", level) };
		t.Enableobj = Inactive ("Blast", level);
		(t.Halfcircle = Make ("Half", level)).transform.eulerAngles = new Vector3 (0, 0, 45);
		t.Fullcircle = Make ("Full", level);
		t.Rigidbodyobj = Add<Rigidbody2D> ("Wheel2D", level);
		level.SetActive (true);
		Engine.Frame ();
		return t;
	}

	void Enter (CheckDyanmicobjects t)
	{
		// Only the collider named BikeBody counts. A front wheel entering does nothing.
		t.gameObject.SendMessage ("OnTriggerEnter", bikeCollider);
	}

	/// <summary>
	/// Normal, heavy and second heavy jumps add 20, 70 and 100. Both heavy kinds fire the Heavyjump
	/// animation.
	/// </summary>
	[Theory]
	[InlineData (Typeofobject.Normaljump, 20, "Normaljump")]
	[InlineData (Typeofobject.Heavyjump, 70, "Heavyjump")]
	[InlineData (Typeofobject.Heavyjump2, 100, "Heavyjump")]
	public void JumpsRaiseTheBikesVelocityAlongItsUp (Typeofobject kind, float rise, string anim)
	{
		CheckDyanmicobjects t = Trigger (kind);
		Enter (t);
		Equal (new Vector3 (10 - rise, 0, 0), (Vector3)bikeBody.velocity);
		Equal (new[] { anim }, t.Jumpanim.triggers);
		Equal (kind == Typeofobject.Normaljump ? Vector3.one : Vector3.zero, wheel.velocity);
	}

	[Fact]
	public void BlastFreesBarrelsLightsFiresAndHidesBarrels10sAfterTheLatestEntry ()
	{
		CheckDyanmicobjects t;
		Enter (t = Trigger (Typeofobject.Blastset));
		Rigidbody barrel = t.Barellobjs [0];
		// The barrel must be freed and flung up and to the right.
		True (!barrel.isKinematic && barrel.velocity.x > 0 && barrel.velocity.y > 0);
		True (t.Enableobj.activeSelf && t.Allfireobjs [0].activeSelf && t.GetComponent<AudioSource> ().isPlaying);
		Engine.Run (5);
		// A second entry at 5 s restarts the 10 s timer. The barrel is still there at 11 s and
		// hidden by 15.1 s.
		Enter (t);
		Engine.Run (6);
		True (barrel.gameObject.activeSelf);
		Engine.Run (4.1f);
		False (barrel.gameObject.activeSelf);
	}

	[Fact]
	public void CirclemoveSwapsCirclesAndCirclemoveEndSwapsBack ()
	{
		CheckDyanmicobjects t;
		Enter (t = Trigger (Typeofobject.Circlemove));
		Equal ((false, true, false, RigidbodyType2D.Dynamic), (t.Halfcircle.activeSelf, t.Fullcircle.activeSelf, t.gameObject.activeSelf, t.Rigidbodyobj.bodyType));
		t._Currentobjecttype = Typeofobject.CirclemoveEnd;
		t.CheckObjectBehaviournow ();
		// CirclemoveEnd shows the half circle again at 0 degrees and makes the body Static once
		// more.
		Equal ((true, false, RigidbodyType2D.Static, 0f), (t.Halfcircle.activeSelf, t.Fullcircle.activeSelf, t.Rigidbodyobj.bodyType, t.Halfcircle.transform.eulerAngles.z));
	}

	[Fact]
	public void PathFallingAndEnablingKindsAndOtherNamesDoNothing ()
	{
		CheckDyanmicobjects t = Trigger (Typeofobject.Pathbreak);
		True (t.Disableobject.activeSelf && !t.Enableobject.activeSelf);
		t.gameObject.SendMessage ("OnTriggerEnter", Add<Collider> ("FrontWheel", t.gameObject));
		True (t.Disableobject.activeSelf);
		Enter (t);
		// Breaking the path hides the intact piece, shows the broken one and plays a sound.
		True (!t.Disableobject.activeSelf && t.Enableobject.activeSelf && t.GetComponent<AudioSource> ().isPlaying);
		Enter (t = Trigger (Typeofobject.Fallingsphere));
		False (t.Sphereobj.isKinematic);
		Enter (t = Trigger (Typeofobject.Fallaside));
		False (t.Bodyobj.isKinematic);
		Enter (t = Trigger (Typeofobject.Sidefall));
		Equal (new[] { "Sidefall" }, t.Jumpanim.triggers);
		Enter (t = Trigger (Typeofobject.Enabelobject));
		True (t.Objectotbeenable.activeSelf && t.GetComponent<AudioSource> ().isPlaying);
	}
}
