// Stand-in for UnityEngine.AudioClip (Unity engine): a blank placeholder sound.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}
}
