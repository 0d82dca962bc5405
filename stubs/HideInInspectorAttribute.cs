// Stand-in for UnityEngine.HideInInspector (Unity engine): hides a field in the inspector.
namespace UnityEngine
{
	public class HideInInspectorAttribute : System.Attribute
	{
	}
}
