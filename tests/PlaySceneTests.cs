using UnityEngine;
using Xunit;

public class PlaySceneTests : Scene
{
	Camfollow ChaseScene (out GameObject bike)
	{
		GameObject level = Root ("Level");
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
	public void ChaseCameraIntroSpeed (bool savePoint, float speed)
	{
		if (savePoint) {
			GameController.savepoint = new Vector3 (4, 2, 0);
		}
		Camfollow cam = ChaseScene (out GameObject bike);
		Engine.Run (1);
		Assert.Equal (speed, cam.Camspeed);
		Engine.Run (1.1f);
		Assert.Equal (10, cam.Camspeed, 3);
	}

	[Fact]
	public void ChaseCameraTrailsBehindAndAboveAndLTogglesLongView ()
	{
		Camfollow cam = ChaseScene (out GameObject bike);
		Engine.Run (8);
		Vector3 p = cam.transform.position;
		Assert.InRange (p.y, 3, 3.2f);
		Assert.True (p.z < -4);
		Vector3 toBike = bike.transform.position - p;
		Assert.True (Vector3.Distance (cam.transform.forward * toBike.magnitude, toBike) < 0.01f);
		Input.Press (KeyCode.L);
		Engine.Run (4);
		Assert.Equal (new[] { 6f, 15f }, new[] { cam.height, cam.distance });
		Input.Press (KeyCode.L);
		Engine.Run (4);
		Assert.Equal (new[] { 3f, 6f }, new[] { cam.height, cam.distance });
	}
}

public class CrashCameraAndTriggerTests : Scene
{
	[Fact]
	public void CrashCameraKeepsItsDirectionAtDistance5ClosingHalfTheGap ()
	{
		GameObject level = Root ("Level");
		Transform target = Make ("Head", level).transform;
		RCamFollow cam = Add<RCamFollow> ("Camera", level, 3, 4);
		cam.Target = target;
		level.SetActive (true);
		Engine.Frame ();
		target.position = new Vector3 (10, 0, 0);
		Engine.Frame ();
		Assert.Equal (new Vector3 (8, 4, 0), cam.transform.position);
		Engine.Run (1);
		Assert.Equal (new Vector3 (13, 4, 0), cam.transform.position);
	}

	Rigidbody2D bikeBody;
	Rigidbody wheel;
	Collider bikeCollider;

	CheckDyanmicobjects Trigger (CheckDyanmicobjects.Typeofobject kind)
	{
		GameObject level = Root ("Level");
		GameObject bike = Make ("Bike", level);
		bike.transform.eulerAngles = new Vector3 (0, 0, 90);
		bike.AddComponent<RBike> ();
		bikeBody = bike.AddComponent<Rigidbody2D> ();
		bikeBody.velocity = new Vector2 (10, 0);
		wheel = Add<Rigidbody> ("Wheel", bike);
		wheel.velocity = Vector3.one;
		bikeCollider = Add<Collider> ("BikeBody", bike);
		CheckDyanmicobjects t = Add<CheckDyanmicobjects> ("Trigger", level);
		t._Currentobjecttype = kind;
		t.gameObject.AddComponent<AudioSource> ();
		t.Jumpanim = Add<Animator> ("Ramp", level);
		t.Sphereobj = Add<Rigidbody> ("Sphere", level);
		t.Sphereobj.isKinematic = true;
		t.Bodyobj = Add<Rigidbody2D> ("Body", level);
		t.Bodyobj.isKinematic = true;
		t.Disableobject = Make ("Intact", level);
		t.Enableobject = Make ("Broken", level);
		t.Objectotbeenable = Make ("Hidden", level);
		t.Objectotbeenable.SetActive (false);
		t.Barellobjs = new[] { Add<Rigidbody> ("Barrel", level, 5) };
		t.Barellobjs [0].isKinematic = true;
		t.Allfireobjs = new[] { Make ("Fire", level) };
		t.Allfireobjs [0].SetActive (false);
		t.Enableobj = Make ("Blast", level);
		t.Enableobj.SetActive (false);
		t.Halfcircle = Make ("Half", level);
		t.Halfcircle.transform.eulerAngles = new Vector3 (0, 0, 45);
		t.Fullcircle = Make ("Full", level);
		t.Rigidbodyobj = Add<Rigidbody2D> ("Wheel2D", level);
		level.SetActive (true);
		Engine.Frame ();
		return t;
	}

	void Enter (CheckDyanmicobjects t)
	{
		t.gameObject.SendMessage ("OnTriggerEnter", bikeCollider);
	}

	[Theory]
	[InlineData (CheckDyanmicobjects.Typeofobject.Normaljump, 20, "Normaljump")]
	[InlineData (CheckDyanmicobjects.Typeofobject.Heavyjump, 70, "Heavyjump")]
	[InlineData (CheckDyanmicobjects.Typeofobject.Heavyjump2, 100, "Heavyjump")]
	public void JumpsRaiseTheBikesVelocityAlongItsUp (CheckDyanmicobjects.Typeofobject kind, float rise, string anim)
	{
		CheckDyanmicobjects t = Trigger (kind);
		Enter (t);
		Assert.Equal (new Vector3 (10 - rise, 0, 0), (Vector3)bikeBody.velocity);
		Assert.Equal (new[] { anim }, t.Jumpanim.triggers);
		Assert.Equal (kind == CheckDyanmicobjects.Typeofobject.Normaljump ? Vector3.one : Vector3.zero, wheel.velocity);
	}

	[Fact]
	public void PathbreakFallsAndOtherNamesDoNothing ()
	{
		CheckDyanmicobjects t = Trigger (CheckDyanmicobjects.Typeofobject.Pathbreak);
		Assert.True (t.Disableobject.activeSelf && !t.Enableobject.activeSelf);
		t.gameObject.SendMessage ("OnTriggerEnter", Add<Collider> ("FrontWheel", t.gameObject));
		Assert.True (t.Disableobject.activeSelf);
		Enter (t);
		Assert.True (!t.Disableobject.activeSelf && t.Enableobject.activeSelf && t.GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void BlastFreesBarrelsLightsFiresAndHidesBarrels10sAfterTheLatestEntry ()
	{
		CheckDyanmicobjects t = Trigger (CheckDyanmicobjects.Typeofobject.Blastset);
		Enter (t);
		Rigidbody barrel = t.Barellobjs [0];
		Assert.True (!barrel.isKinematic && barrel.velocity.x > 0 && barrel.velocity.y > 0);
		Assert.True (t.Enableobj.activeSelf && t.Allfireobjs [0].activeSelf && t.GetComponent<AudioSource> ().isPlaying);
		Engine.Run (5);
		Enter (t);
		Engine.Run (6);
		Assert.True (barrel.gameObject.activeSelf);
		Engine.Run (4.1f);
		Assert.False (barrel.gameObject.activeSelf);
	}

	[Fact]
	public void CirclemoveSwapsCirclesAndCirclemoveEndSwapsBack ()
	{
		CheckDyanmicobjects t = Trigger (CheckDyanmicobjects.Typeofobject.Circlemove);
		Enter (t);
		Assert.True (!t.Halfcircle.activeSelf && t.Fullcircle.activeSelf && !t.gameObject.activeSelf);
		Assert.Equal (RigidbodyType2D.Dynamic, t.Rigidbodyobj.bodyType);
		t._Currentobjecttype = CheckDyanmicobjects.Typeofobject.CirclemoveEnd;
		t.CheckObjectBehaviournow ();
		Assert.True (t.Halfcircle.activeSelf && !t.Fullcircle.activeSelf);
		Assert.Equal (RigidbodyType2D.Static, t.Rigidbodyobj.bodyType);
		Assert.Equal (0, t.Halfcircle.transform.eulerAngles.z, 3);
	}

	[Fact]
	public void FallingAndEnablingKinds ()
	{
		CheckDyanmicobjects t = Trigger (CheckDyanmicobjects.Typeofobject.Fallingsphere);
		Enter (t);
		Assert.False (t.Sphereobj.isKinematic);
		t = Trigger (CheckDyanmicobjects.Typeofobject.Fallaside);
		Enter (t);
		Assert.False (t.Bodyobj.isKinematic);
		t = Trigger (CheckDyanmicobjects.Typeofobject.Sidefall);
		Enter (t);
		Assert.Equal (new[] { "Sidefall" }, t.Jumpanim.triggers);
		t = Trigger (CheckDyanmicobjects.Typeofobject.Enabelobject);
		Enter (t);
		Assert.True (t.Objectotbeenable.activeSelf && t.GetComponent<AudioSource> ().isPlaying);
	}
}
