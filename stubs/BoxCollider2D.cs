// Stand-in for UnityEngine.BoxCollider2D (Unity engine).
namespace UnityEngine
{
	public class BoxCollider2D : Collider2D
	{
	}
}
