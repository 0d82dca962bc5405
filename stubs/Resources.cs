// Stand-in for UnityEngine.Resources (Unity engine): no assets here, so a load gives a blank object of that name.
namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load (string path)
		{
			return new GameObject (path, false);
		}
	}
}
