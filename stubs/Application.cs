// Stand-in for UnityEngine.Application (Unity engine): scene loading by name and opening addresses, both only recorded.
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>Records the scene's name and destroys every object not kept by DontDestroyOnLoad; no scene file is read.</summary>
		public static void LoadLevel (string name)
		{
			loadedLevelName = name;
			foreach (GameObject g in GameObject.scene.Where (g => g.transform.parent == null && !g.kept).ToList ()) {
				Object.Destroy (g);
			}
			Debug.Log ("LoadLevel " + name);
		}

		public static void OpenURL (string url)
		{
			Debug.Log ("OpenURL " + url);
		}
	}
}
