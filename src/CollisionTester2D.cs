using UnityEngine;

public class CollisionTester2D : MonoBehaviour
{

	public static bool front_collided;
	public static bool rear_collided;

	// Use this for initialization
	void Start ()
	{

	}
	
	/// <summary>
	/// The flags are static and set by object name. Update clears both, so each is true only for
	/// frames with a physics contact since the last Update.
	/// </summary>
	void OnCollisionStay2D ()
	{
		if (gameObject.name == "coll_front_wheel") {
			front_collided = true;
		}
		if (gameObject.name == "coll_rear_wheel") {
			rear_collided = true;
		}
	}

	void Update ()
	{
		front_collided = false;	
		rear_collided = false;
	}


}
