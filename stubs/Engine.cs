// The engine stand-in's own frame loop (not Unity API): the host's part calls it to run the scene's frames.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>One frame of dt seconds: Start of new components, FixedUpdate, Update, due Invokes and coroutines, LateUpdate.</summary>
		public static void Frame (float dt = 0.02f)
		{
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (Behaviour b in Live ().Where (b => !b.started)) {
				b.started = true;
				b.Call ("Start");
			}
			Each ("FixedUpdate");
			Each ("Update");
			MonoBehaviour.RunRoutines ();
			Each ("LateUpdate");
			Input.EndFrame ();
		}

		/// <summary>Frames of dt seconds for the given time.</summary>
		public static void Run (float seconds, float dt = 0.02f)
		{
			for (int i = Mathf.RoundToInt (seconds / dt); i > 0; i--) {
				Frame (dt);
			}
		}

		/// <summary>An empty scene: no objects, routines or PlayerPrefs, time at 0 and normal speed.</summary>
		public static void Reset ()
		{
			GameObject.scene.Clear ();
			MonoBehaviour.Clear ();
			PlayerPrefs.DeleteAll ();
			Application.loadedLevelName = "";
			Time.time = 0;
			Time.timeScale = 1;
		}

		static List<Behaviour> Live ()
		{
			return GameObject.scene.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<Behaviour> ()).Where (b => b.enabled).ToList ();
		}

		static void Each (string message)
		{
			foreach (Behaviour b in Live ()) {
				if (b.started && b.enabled && b.gameObject.activeInHierarchy) {
					b.Call (message);
				}
			}
		}
	}
}
