// Stand-in for UnityEngine.ForceMode2D (Unity engine).
namespace UnityEngine
{
	public enum ForceMode2D
	{
		Force,
		Impulse
	}
}
