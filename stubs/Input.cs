// Stand-in for UnityEngine.Input (Unity engine): a key or click that the host's part hands in lasts one frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		static bool clicked;

		public static Vector3 mousePosition { get; private set; }

		public static bool GetKeyDown (KeyCode key)
		{
			return keysDown.Contains (key);
		}

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && clicked;
		}

		/// <summary>Host: the key goes down in the next frame.</summary>
		public static void Press (KeyCode key)
		{
			keysDown.Add (key);
		}

		/// <summary>Host: the left button goes down at this screen point in the next frame.</summary>
		public static void Click (Vector3 point)
		{
			clicked = true;
			mousePosition = point;
		}

		internal static void EndFrame ()
		{
			keysDown.Clear ();
			clicked = false;
		}
	}
}
