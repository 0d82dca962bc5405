/*
 * Repositions a fixed pool of level track pieces in turn. MangeTrack moves the pool's next track
 * to the x of the current track's second child and advances the static TrackCount, wrapping to 0
 * after the last. When TrackCount is 0 it also enables the BoxCollider2D on that track's first
 * child. MoveObjects sets every track's local y, and ManageLayer shows one of two object groups
 * and hides the other.
 */
using UnityEngine;

public class ColliderManager : MonoBehaviour
{
	public static ColliderManager mee = null;
	public GameObject StartPoint;
	public GameObject[] LevelTracks;
	public static int TrackCount ;
	public static GameObject PreveTrackColidder ;
	int CurrentTrackMover = 0;

	[HideInInspector]
	public GameObject[] Layer0;
	[HideInInspector]
	public GameObject[] Layer1;

	void Start ()
	{
		mee = this;
		TrackCount = 0;
	}

	public void MoveObjects (float Val)
	{
		for (int i = 0; i < LevelTracks.Length; i++) { 
			LevelTracks [i].transform.localPosition = new Vector3 (LevelTracks [i].transform.localPosition.x, Val, LevelTracks [i].transform.localPosition.z);
		}
	}

	public void MangeTrack (GameObject CurrentTrack)
	{
		// TrackCount is static and reset to 0 in Start, and it indexes LevelTracks here, so an
		// empty array throws.
		Debug.Log (TrackCount + " : current track == " + CurrentTrack.name + " : next track : " + LevelTracks [TrackCount].name);

		// The current track's child at index 1 gives the x for the next track, whose y and z stay
		// unchanged.
		LevelTracks [TrackCount].transform.position = new Vector3 (CurrentTrack.transform.GetChild (1).position.x, LevelTracks [TrackCount].transform.position.y, LevelTracks [TrackCount].transform.position.z);

		if (TrackCount == 0) {
			LevelTracks [TrackCount].transform.GetChild (0).GetComponent<BoxCollider2D> ().enabled = true;
		}

		// Tracks are reused round-robin: with 3 tracks the order is 0, 1, 2, 0 and so on.
		TrackCount++;
		if (TrackCount >= LevelTracks.Length) {
			TrackCount = 0;
		}
	}

	/// <summary>
	/// Only 0 and 1 are handled, and any other number leaves both groups as they are.
	/// </summary>
	public void ManageLayer (int Num)
	{
		if (Num == 0) {
			foreach (GameObject layerObj in Layer0) {
				layerObj.SetActive (true);
			}
			foreach (GameObject layerObj in Layer1) {
				layerObj.SetActive (false);
			}
		} if (Num == 1) {
			foreach (GameObject layerObj in Layer1) {
				layerObj.SetActive (true);
			}
			foreach (GameObject layerObj in Layer0) {
				layerObj.SetActive (false);
			}

		}
	}

	void Update ()
	{
	}
}
