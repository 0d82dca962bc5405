// Stand-in for UnityEngine.RenderSettings (Unity engine): the scene's skybox, kept; nothing is drawn.
namespace UnityEngine
{
	public static class RenderSettings
	{
		public static Material skybox;
	}
}
