// Stand-in for UnityEngine.Collision (Unity engine): a 3D contact that the host's part hands in.
namespace UnityEngine
{
	public class Collision
	{
		public GameObject gameObject;
	}
}
