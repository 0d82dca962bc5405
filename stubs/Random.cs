// Stand-in for UnityEngine.Random (Unity engine).
namespace UnityEngine
{
	public static class Random
	{
		static System.Random source = new System.Random ();

		/// <summary>From min up to max, max left out.</summary>
		public static int Range (int min, int max)
		{
			return source.Next (min, max);
		}
	}
}
