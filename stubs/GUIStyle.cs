// Stand-in for UnityEngine.GUIStyle (Unity engine): an inspector setting no script reads.
namespace UnityEngine
{
	public class GUIStyle
	{
	}
}
