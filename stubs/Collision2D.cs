// Stand-in for UnityEngine.Collision2D (Unity engine): a 2D contact that the host's part hands in.
namespace UnityEngine
{
	public class Collision2D
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
	}
}
