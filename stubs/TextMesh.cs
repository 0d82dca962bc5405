// Stand-in for UnityEngine.TextMesh (Unity engine): keeps its text.
namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string text;
	}
}
