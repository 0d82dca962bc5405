// Stand-in for UnityEngine.Collider (Unity engine): marks a 3D contact shape; the host's part reports its contacts.
namespace UnityEngine
{
	public class Collider : Component
	{
	}
}
