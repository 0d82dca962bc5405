// Stand-in for UnityEngine.Collider2D (Unity engine): marks a 2D contact shape; the host's part reports its contacts.
namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
	}
}
