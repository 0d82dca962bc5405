// Stand-in for UnityEngine.GameObject (Unity engine): the scene's objects, their activation and components.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		bool active = true;
		public int layer;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject (string name) : this (name, true)
		{
		}

		internal GameObject (string name, bool inScene)
		{
			this.name = name;
			transform = new Transform ();
			Attach (transform);
			if (inScene) {
				scene.Add (this);
			}
		}

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		internal bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public static GameObject Find (string name)
		{
			// This stub matches only the whole name exactly, while Unity reads a name containing
			// "/" as a path through parents.
			return scene.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		/// <summary>Awake (once) and OnEnable run when the object becomes active in the hierarchy, OnDisable when it stops.</summary>
		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) {
				Propagate (value);
			}
		}

		void Propagate (bool on)
		{
			foreach (Behaviour b in components.OfType<Behaviour> ().ToList ()) {
				if (on) {
					b.Wake ();
				} else if (b.enabled) {
					b.Call ("OnDisable");
				}
			}
			foreach (Transform child in transform.children.ToList ()) {
				if (child.gameObject.active) {
					child.gameObject.Propagate (on);
				}
			}
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			Attach (c);
			if (activeInHierarchy && c is Behaviour) {
				(c as Behaviour).Wake ();
			}
			return c;
		}

		/// <summary>Like Unity's serializer, gives null arrays of public fields no elements and fills empty elements of arrays of [Serializable] classes.</summary>
		void Attach (Component c)
		{
			c.owner = this;
			components.Add (c);
			foreach (var f in c.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
				Type e = f.FieldType.GetElementType ();
				if (f.FieldType.IsArray && f.GetValue (c) == null) {
					f.SetValue (c, Array.CreateInstance (e, 0));
				}
				Array a = f.GetValue (c) as Array;
				if (a != null && e.IsClass && e.IsDefined (typeof(SerializableAttribute), false)) {
					for (int i = 0; i < a.Length; i++) {
						a.SetValue (a.GetValue (i) ?? Activator.CreateInstance (e), i);
					}
				}
			}
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponentsInChildren<T> ()
		{
			var found = new List<T> (components.OfType<T> ());
			foreach (Transform child in transform.children) {
				if (child.gameObject.activeInHierarchy) {
					found.AddRange (child.gameObject.GetComponentsInChildren<T> ());
				}
			}
			return found.ToArray ();
		}

		/// <summary>Calls the named method, private or public, on every behaviour of this object.</summary>
		public void SendMessage (string methodName, object value = null)
		{
			// This stub sends the message to inactive objects too and passes silently when no
			// behaviour has the method. Unity sends nothing to inactive objects and, by default,
			// logs an error when there is no receiver.
			foreach (Behaviour b in components.OfType<Behaviour> ().ToList ()) {
				b.Call (methodName, value);
			}
		}

		internal void DestroyTree ()
		{
			if (activeInHierarchy) {
				Propagate (false);
			}
			foreach (Transform child in transform.children.ToList ()) {
				child.gameObject.DestroyTree ();
			}
			foreach (Component c in components) {
				c.destroyed = true;
			}
			transform.parent = null;
			destroyed = true;
			scene.Remove (this);
		}

		/// <summary>A copy under parent, in the same place, inactive until it and its children are complete.</summary>
		internal GameObject CopyTree (Transform parent)
		{
			var copy = new GameObject (name);
			copy.active = false;
			copy.layer = layer;
			copy.tag = tag;
			copy.transform.parent = parent;
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components.Where (c => !(c is Transform))) {
				copy.Attach (c.Copy ());
			}
			foreach (Transform child in transform.children) {
				child.gameObject.CopyTree (copy.transform);
			}
			copy.SetActive (active);
			return copy;
		}
	}
}
