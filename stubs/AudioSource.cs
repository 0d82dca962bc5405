// Stand-in for UnityEngine.AudioSource (Unity engine): records what plays; no sound is made.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}
	}
}
