// Stand-in for UnityEngine.UI.Button (Unity UI): a button with its image.
namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
		public Image image;
	}
}
