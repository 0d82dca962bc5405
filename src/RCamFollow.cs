using UnityEngine;

public class RCamFollow : MonoBehaviour {
	
	public Transform Target;
	Vector3 dir;
	float dist=5;
	
	// Use this for initialization
	void Start () {
		// Keeps the starting offset direction; the distance is fixed at dist.
		dir=transform.position-Target.position;
		dir.Normalize();
	}
	
	// Update is called once per frame
	void Update () {
		// Moves half of the remaining way each frame, so the trailing speed depends on the frame
		// rate.
		transform.position=Vector3.Lerp(transform.position,Target.position+dir*dist,0.5f);
	}
}
