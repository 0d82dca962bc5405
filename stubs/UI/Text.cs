// Stand-in for UnityEngine.UI.Text (Unity UI): keeps its text.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}
