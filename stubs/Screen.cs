// Stand-in for UnityEngine.Screen (Unity engine): a fixed screen size.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 1280;
		internal static int height = 720;
	}
}
