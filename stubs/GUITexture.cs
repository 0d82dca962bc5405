// Stand-in for UnityEngine.GUITexture (Unity engine): an image placed by its position in viewport units plus its pixel inset.
namespace UnityEngine
{
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;

		public Rect GetScreenRect ()
		{
			Vector3 p = transform.position;
			return new Rect (p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}
}
