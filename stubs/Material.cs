// Stand-in for UnityEngine.Material (Unity engine): holds its texture; nothing is drawn.
namespace UnityEngine
{
	public class Material : Object
	{
		public Texture mainTexture;
	}
}
