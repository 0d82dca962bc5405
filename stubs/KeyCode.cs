// Stand-in for UnityEngine.KeyCode (Unity engine): the keys the scripts read.
namespace UnityEngine
{
	public enum KeyCode
	{
		L
	}
}
