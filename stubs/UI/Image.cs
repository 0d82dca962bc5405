// Stand-in for UnityEngine.UI.Image (Unity UI): keeps its sprites, colour and fill.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Sprite overrideSprite;
		public Color color = Color.white;
		public float fillAmount = 1;
	}
}
