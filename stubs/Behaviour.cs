// Stand-in for UnityEngine.Behaviour (Unity engine): a component that can be enabled, and that receives
// Unity's messages by name (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable), private or not.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Behaviour : Component
	{
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();
		bool isEnabled = true;
		bool awoken;
		internal bool started;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value) {
					return;
				}
				isEnabled = value;
				if (gameObject.activeInHierarchy) {
					if (value) {
						Wake ();
					} else {
						Call ("OnDisable");
					}
				}
			}
		}

		internal void Wake ()
		{
			if (!awoken) {
				awoken = true;
				Call ("Awake");
			}
			if (isEnabled) {
				Call ("OnEnable");
			}
		}

		internal override Component Copy ()
		{
			Behaviour copy = (Behaviour)base.Copy ();
			copy.awoken = copy.started = false;
			return copy;
		}

		/// <summary>Calls a method of this name, with the value if it takes one; an exception is logged, as Unity does.</summary>
		internal object Call (string name, object value = null)
		{
			MethodInfo m = Method (GetType (), name);
			if (m == null || destroyed) {
				return null;
			}
			try {
				return m.Invoke (this, m.GetParameters ().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Debug.LogError (e.InnerException);
				return null;
			}
		}

		static MethodInfo Method (Type type, string name)
		{
			string key = type.FullName + "." + name;
			if (!methods.ContainsKey (key)) {
				MethodInfo found = null;
				for (Type t = type; found == null && t != null; t = t.BaseType) {
					found = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault (m => m.Name == name && m.GetParameters ().Length < 2);
				}
				methods [key] = found;
			}
			return methods [key];
		}
	}
}
