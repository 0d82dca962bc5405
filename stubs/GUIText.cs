// Stand-in for UnityEngine.GUIText (Unity engine): keeps its text and size.
namespace UnityEngine
{
	public class GUIText : Behaviour
	{
		public string text;
		public int fontSize;
	}
}
