using UnityEngine;

/// <summary>
/// The bike. While riding, the animated rider sits on a 2D body; a crash swaps in the ragdoll copy
/// and hands the motion to the 3D bodies of the children.
/// </summary>
public class RBike : MonoBehaviour
{
	public static RBike obj;
	public GameObject animChar;
	public GameObject ragdollChar;
	/// <summary>0 while riding, 1 once the rider is a ragdoll, 2 when the crash camera has settled.</summary>
	public int holded;

	void Awake ()
	{
		obj = this;
	}

	public void ConvertAnimToPhyChar ()
	{
		animChar.SetActive (false);
		ragdollChar.SetActive (true);
		holded = 1;
	}

	/// <summary>
	/// The 2D body stops taking forces; the child 3D bodies take over with its velocity.
	/// </summary>
	public void ConvertBodyTo3D ()
	{
		Rigidbody2D body = GetComponent<Rigidbody2D> ();
		body.isKinematic = true;
		foreach (Rigidbody part in GetComponentsInChildren<Rigidbody> ()) {
			part.isKinematic = false;
			part.velocity = body.velocity;
		}
	}
}
