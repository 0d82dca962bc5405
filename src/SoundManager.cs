/*
 * Awake makes this the static obj. PlaySource1Clip plays clips[clip] on the first audio source.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public static SoundManager obj;
	public AudioSource[] sources;
	public AudioClip[] clips;

	void Awake ()
	{
		obj = this;
	}

	public void PlaySource1Clip (int clip)
	{
		sources [0].clip = clips [clip];
		sources [0].Play ();
	}
}
