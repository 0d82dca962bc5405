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
