// Stand-in for UnityEngine.Object (Unity engine): a named object that counts as false once destroyed.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objName;

		public virtual string name { get { return objName; } set { objName = value; } }

		public static implicit operator bool (Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		/// <summary>Destroys at once: a GameObject with its children and components, or one component.</summary>
		public static void Destroy (Object obj)
		{
			if (!obj) {
				return;
			}
			if (obj is GameObject) {
				((GameObject)obj).DestroyTree ();
			} else {
				((Component)obj).Detach ();
			}
		}

		/// <summary>A copy of a GameObject, named "name(Clone)", with copies of its components and children.</summary>
		public static Object Instantiate (Object original)
		{
			GameObject copy = ((GameObject)original).CopyTree (null);
			copy.name = original.name + "(Clone)";
			return copy;
		}

		public static T[] FindObjectsOfType<T> () where T : Object
		{
			return GameObject.scene.Where (g => g.activeInHierarchy).SelectMany (g => new Object[] { g }.Concat (g.components)).OfType<T> ().ToArray ();
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}
	}
}
