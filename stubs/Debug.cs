// Stand-in for UnityEngine.Debug (Unity engine): the log goes to the console.
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log (object message)
		{
			System.Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			System.Console.WriteLine ("Error: " + message);
		}
	}
}
