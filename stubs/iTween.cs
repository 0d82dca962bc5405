// Stand-in for iTween (third-party tweening code): each tween is a component on its target that moves,
// scales, fades or counts linearly over the engine's frames, then sends "oncomplete" to the target.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType
	{
		none,
		pingPong
	}

	public enum EaseType
	{
		linear
	}

	string kind;
	Hashtable args;
	Func<Action<float>> begin;
	Action<float> step;
	float elapsed;
	bool running;

	/// <summary>Key and value pairs; the keys are read without regard to case.</summary>
	public static Hashtable Hash (params object[] pairs)
	{
		var hash = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < pairs.Length; i += 2) {
			hash [pairs [i]] = pairs [i + 1];
		}
		return hash;
	}

	public static void Stop (GameObject target)
	{
		foreach (iTween tween in target.components.OfType<iTween> ().ToList ()) {
			Destroy (tween);
		}
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		Launch ("move", target, args, () => {
			Vector3 from = Position (target, args), to = Values (from, args);
			return p => Place (target, args, Vector3.Lerp (from, to, p));
		});
	}

	public static void MoveFrom (GameObject target, Hashtable args)
	{
		Vector3 to = Position (target, args), from = Values (to, args);
		Launch ("move", target, args, () => p => Place (target, args, Vector3.Lerp (from, to, p)), true);
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Launch ("scale", target, args, () => {
			Vector3 from = target.transform.localScale, to = Values (from, args);
			return p => target.transform.localScale = Vector3.Lerp (from, to, p);
		});
	}

	public static void ScaleFrom (GameObject target, Hashtable args)
	{
		Vector3 to = target.transform.localScale, from = Values (to, args);
		Launch ("scale", target, args, () => p => target.transform.localScale = Vector3.Lerp (from, to, p), true);
	}

	/// <summary>Fades the alpha of the target's sprite from "a" to its own.</summary>
	public static void FadeFrom (GameObject target, Hashtable args)
	{
		SpriteRenderer sprite = target.GetComponent<SpriteRenderer> ();
		float to = sprite ? sprite.color.a : 1, from = Number (args ["a"]);
		Launch ("color", target, args, () => p => {
			if (sprite) {
				sprite.color = new Color (sprite.color.r, sprite.color.g, sprite.color.b, Mathf.Lerp (from, to, p));
			}
		}, true);
	}

	/// <summary>Sends each frame's value from "from" to "to" to the target's "onupdate" method.</summary>
	public static void ValueTo (GameObject target, Hashtable args)
	{
		float from = Number (args ["from"]), to = Number (args ["to"]);
		Launch ("value", target, args, () => p => target.SendMessage ((string)args ["onupdate"], Mathf.Lerp (from, to, p)));
	}

	static void Launch (string kind, GameObject target, Hashtable args, Func<Action<float>> begin, bool fromNow = false)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.args = args;
		tween.begin = begin;
		if (fromNow) {
			tween.step = begin ();
			tween.step (0);
		}
	}

	/// <summary>When its delay is over a tween stops the running ones of its kind on the same object, as iTween does.</summary>
	void Update ()
	{
		elapsed += Time.deltaTime;
		float run = elapsed - Number (args ["delay"] ?? 0), time = Number (args ["time"] ?? 1);
		if (run < 0) {
			return;
		}
		if (!running) {
			running = true;
			step = step ?? begin ();
			foreach (iTween other in gameObject.components.OfType<iTween> ().Where (t => t != this && t.kind == kind && t.running).ToList ()) {
				Destroy (other);
			}
		}
		float p = time > 0 ? run / time : 1;
		if (args ["looptype"] != null && args ["looptype"].ToString () == LoopType.pingPong.ToString ()) {
			p %= 2;
			step (p > 1 ? 2 - p : p);
			return;
		}
		step (Mathf.Clamp (p, 0, 1));
		if (p >= 1) {
			Destroy (this);
			if (args ["oncomplete"] != null) {
				gameObject.SendMessage ((string)args ["oncomplete"]);
			}
		}
	}

	static Vector3 Position (GameObject target, Hashtable args)
	{
		return Flag (args, "islocal") ? target.transform.localPosition : target.transform.position;
	}

	static void Place (GameObject target, Hashtable args, Vector3 value)
	{
		if (Flag (args, "islocal")) {
			target.transform.localPosition = value;
		} else {
			target.transform.position = value;
		}
	}

	/// <summary>The "scale" vector if given, else v with the "x", "y" and "z" given.</summary>
	static Vector3 Values (Vector3 v, Hashtable args)
	{
		if (args ["scale"] is Vector3) {
			return (Vector3)args ["scale"];
		}
		return new Vector3 (Number (args ["x"] ?? v.x), Number (args ["y"] ?? v.y), Number (args ["z"] ?? v.z));
	}

	static bool Flag (Hashtable args, string key)
	{
		return args [key] is bool && (bool)args [key];
	}

	static float Number (object value)
	{
		return Convert.ToSingle (value);
	}
}
