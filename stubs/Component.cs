// Stand-in for UnityEngine.Component (Unity engine): a part attached to a GameObject.
namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }

		public Transform transform { get { return owner.transform; } }

		/// <summary>
		/// Any string is taken as a tag here, while Unity throws for a tag that is not defined in
		/// its tag manager.
		/// </summary>
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T> ()
		{
			return owner.GetComponent<T> ();
		}

		public T[] GetComponentsInChildren<T> ()
		{
			return owner.GetComponentsInChildren<T> ();
		}

		internal virtual Component Copy ()
		{
			return (Component)MemberwiseClone ();
		}

		internal void Detach ()
		{
			if (this is Behaviour && owner.activeInHierarchy && ((Behaviour)this).enabled) {
				((Behaviour)this).Call ("OnDisable");
			}
			owner.components.Remove (this);
			destroyed = true;
		}
	}
}
