/*
 * Returns the parent object to its starting world position 10 seconds after something on layer 8
 * stops touching this collider.
 */
using UnityEngine;
using System.Collections;

public class Disablelift : MonoBehaviour
{
	bool isdisable;
	Vector3 startpos;

	void Start(){
		startpos = transform.parent.position;
	}

	void OnCollisionExit (Collision col)
	{

		if (col.gameObject.layer == 8) {
			// Each exit starts its own coroutine, so several exits each reset the position in
			// turn.
			StartCoroutine(waitforreset());
		}
	}

	IEnumerator waitforreset ()
	{
		yield return new WaitForSeconds (10);
		transform.parent.position = startpos;
	}
}
