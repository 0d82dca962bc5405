// Stand-in for UnityEngine.Time (Unity engine): scaled time, moved on by Engine's frames.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }

		public static float time { get; internal set; }

		public static float timeScale = 1;
	}
}
