// Stand-in for UnityEngine.RigidbodyType2D (Unity engine).
namespace UnityEngine
{
	public enum RigidbodyType2D
	{
		Dynamic,
		Kinematic,
		Static
	}
}
