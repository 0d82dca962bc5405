// Stand-in for UnityEngine.MonoBehaviour (Unity engine): Invoke and coroutines on scaled time, run by Engine's frames.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public string invoked;
			public float until;
		}

		static List<Routine> routines = new List<Routine> ();

		public static void print (object message)
		{
			Debug.Log (message);
		}

		/// <summary>Calls the method after time seconds of scaled time, even while the object is inactive.</summary>
		public void Invoke (string methodName, float time)
		{
			Begin (new Routine { owner = this, body = Later (methodName, time), invoked = methodName });
		}

		IEnumerator Later (string methodName, float time)
		{
			yield return new WaitForSeconds (time);
			Call (methodName);
		}

		public void CancelInvoke (string methodName)
		{
			routines.RemoveAll (r => r.owner == this && r.invoked == methodName);
		}

		/// <summary>Runs to the first yield now; the rest follows in the frames while the object stays active.</summary>
		public void StartCoroutine (IEnumerator routine)
		{
			Begin (new Routine { owner = this, body = routine });
		}

		public void StartCoroutine (string methodName)
		{
			StartCoroutine ((IEnumerator)Call (methodName));
		}

		static void Begin (Routine r)
		{
			if (Step (r)) {
				routines.Add (r);
			}
		}

		static bool Step (Routine r)
		{
			try {
				if (!r.body.MoveNext ()) {
					return false;
				}
			} catch (System.Exception e) {
				Debug.LogError (e);
				return false;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.until = wait == null ? 0 : Time.time + wait.seconds;
			return true;
		}

		internal static void RunRoutines ()
		{
			foreach (Routine r in routines.ToList ()) {
				bool live = r.owner && (r.invoked != null || r.owner.gameObject.activeInHierarchy);
				WWW www = r.body.Current as WWW;
				if (!routines.Contains (r) || live && (Time.time < r.until || www != null && !www.isDone)) {
					continue;
				}
				routines.Remove (r);
				if (live && Step (r)) {
					routines.Add (r);
				}
			}
		}

		internal static void Clear ()
		{
			routines.Clear ();
		}
	}
}
