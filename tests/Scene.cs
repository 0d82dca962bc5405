using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>The host's part: an empty engine and fresh game statics for each test, and objects placed in a hierarchy.</summary>
public abstract class Scene
{
	protected StringWriter log = new StringWriter ();

	protected Scene ()
	{
		Console.SetOut (log);
		Engine.Reset ();
		Motorcycle_Controller.crash = false;
		Menu_BikeMaster.IsMultiPlayer = false;
		GameController.savepoint = Vector3.one;
		tireCamSwitch.savedPoint = false;
		ColliderManager.PreveTrackColidder = null;
		LevelSelection_BikeMaster.SelectedLevel = 1;
	}

	protected static GameObject Make (string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject g = new GameObject (name);
		if (parent) {
			g.transform.parent = parent.transform;
		}
		g.transform.position = new Vector3 (x, y, 0);
		return g;
	}

	/// <summary>An object built inactive, as a scene's root is to be wired before it is activated.</summary>
	protected static GameObject Inactive (string name, GameObject parent = null)
	{
		GameObject g = Make (name, parent);
		g.SetActive (false);
		return g;
	}

	protected static T Add<T> (string name, GameObject parent, float x = 0, float y = 0) where T : Component, new()
	{
		return Make (name, parent, x, y).AddComponent<T> ();
	}
}
