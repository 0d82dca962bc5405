using UnityEngine;

/// <summary>
/// An obstacle with a 2D collider for riding and a 3D one for the ragdoll to fall against.
/// </summary>
public class CollisionConverter : MonoBehaviour
{
	public GameObject collider2DObj;
	public GameObject collider3DObj;

	public void ConvertCollisionTo3D ()
	{
		collider2DObj.SetActive (false);
		collider3DObj.SetActive (true);
	}
}
