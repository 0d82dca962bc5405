/*
 * Makes a trigger volume that sets off one scripted hazard or effect when the bike's body enters
 * it. The inspector picks a Typeofobject value and fills the matching header group of references,
 * and only that group is used. Start hides the volume's renderer and puts a path break in its
 * intact state. OnTriggerEnter, on a collider named BikeBody, calls CheckObjectBehaviournow, which
 * runs the branch for the chosen type. Jumps push RBike.obj upward through its Rigidbody2D, and
 * the blast set schedules Disablebarells to hide the barrels later.
 */
using UnityEngine;

public class CheckDyanmicobjects : MonoBehaviour
{
	public Typeofobject _Currentobjecttype;
	[Header ("Fallingsphere")]
	public Rigidbody Sphereobj;
	[Header ("Pathbreak")]
	public GameObject Disableobject;
	public GameObject Enableobject;
	[Header ("Normaljump")]
	public Animator Jumpanim;
	[Header ("Fallaside")]
	public Rigidbody2D Bodyobj;
	[Header ("EnableObject")]
	public GameObject Objectotbeenable;
	[Header ("Blastset")]
	public Rigidbody[] Barellobjs;
	public GameObject[] Allfireobjs;
	public GameObject Forcedir;
	public GameObject Enableobj;
	[Header ("Circlemove")]
	public GameObject Halfcircle;
	public GameObject Fullcircle;
	public Rigidbody2D Rigidbodyobj;

	void Start ()
	{
		// Hides the marker mesh at runtime while the trigger collider stays active.
		if (GetComponent<Renderer> ()) {
			GetComponent<Renderer> ().enabled = false;
		}
		// Shows the intact piece and hides the broken one until the bike arrives.
		if (_Currentobjecttype == Typeofobject.Pathbreak) {
			Disableobject.SetActive (true);
			Enableobject.SetActive (false);
		}
	}

	void OnTriggerEnter (Collider col)
	{
		// The match is by GameObject name, so only a collider named exactly BikeBody fires the
		// effect, and anything else entering is ignored.
		if (col.name == "BikeBody") {
			CheckObjectBehaviournow ();
		}
	}

	/// <summary>
	/// Selects which branch of CheckObjectBehaviournow runs. Circlemove and CirclemoveEnd switch
	/// the same half and full circle objects in opposite directions.
	/// </summary>
	public enum Typeofobject
	{
		Fallingsphere,
		Pathbreak,
		Normaljump,
		Heavyjump,
		Sidefall,
		Fallaside,
		Enabelobject,
		Blastset,
		Circlemove,
		CirclemoveEnd,
		Heavyjump2,
	}

	/// <summary>
	/// Each type is tested in its own if, but an instance holds a single type, so one branch runs
	/// per call. The method is public and can be fired without a trigger, and a repeated call
	/// repeats the effect, such as another jump impulse.
	/// </summary>
	public void CheckObjectBehaviournow ()
	{
		if (_Currentobjecttype == Typeofobject.Fallingsphere) {
			Sphereobj.isKinematic = false;
		}
		if (_Currentobjecttype == Typeofobject.Pathbreak) {
			Disableobject.SetActive (false);
			Enableobject.SetActive (true);
			if (GetComponent<AudioSource> ()) {
				GetComponent<AudioSource> ().Play ();
			}
		}
		if (_Currentobjecttype == Typeofobject.Normaljump) {
			// An impulse scaled by mass gives a fixed change of velocity: mass * 20 along the
			// bike's up adds 20 units/s whatever the bike weighs. Heavyjump uses 70 and Heavyjump2
			// uses 100.
			RBike.obj.GetComponent<Rigidbody2D> ().AddForce (RBike.obj.GetComponent<Rigidbody2D> ().mass * 20 * RBike.obj.transform.up, ForceMode2D.Impulse);
			Jumpanim.SetTrigger ("Normaljump");
		}
		if (_Currentobjecttype == Typeofobject.Heavyjump) {
			RBike.obj.GetComponent<Rigidbody2D> ().AddForce (RBike.obj.GetComponent<Rigidbody2D> ().mass * 70 * RBike.obj.transform.up, ForceMode2D.Impulse);
			Jumpanim.SetTrigger ("Heavyjump");
			// After the impulse, every 3D Rigidbody under the bike has its velocity and spin
			// zeroed. The Rigidbody2D that received the push is not a Rigidbody, so it keeps its
			// motion.
			Rigidbody[] individualBodies = RBike.obj.GetComponentsInChildren<Rigidbody> ();
			for (int i = 0; i < individualBodies.Length; i++) {
				individualBodies [i].velocity = Vector3.zero;
				individualBodies [i].angularVelocity = Vector3.zero;
			}
		}
		if (_Currentobjecttype == Typeofobject.Heavyjump2) {
			RBike.obj.GetComponent<Rigidbody2D> ().AddForce (RBike.obj.GetComponent<Rigidbody2D> ().mass * 100 * RBike.obj.transform.up, ForceMode2D.Impulse);
			Jumpanim.SetTrigger ("Heavyjump");
			Rigidbody[] individualBodies = RBike.obj.GetComponentsInChildren<Rigidbody> ();
			for (int i = 0; i < individualBodies.Length; i++) {
				individualBodies [i].velocity = Vector3.zero;
				individualBodies [i].angularVelocity = Vector3.zero;
			}
		}
		if (_Currentobjecttype == Typeofobject.Sidefall) {
			Jumpanim.SetTrigger ("Sidefall");
		}
		if (_Currentobjecttype == Typeofobject.Fallaside) {
			// Hands the body over to physics so it falls from where it was held.
			Bodyobj.isKinematic = false;
		}
		if (_Currentobjecttype == Typeofobject.Enabelobject) {
			Objectotbeenable.SetActive (true);
			if (GetComponent<AudioSource> ()) {
				GetComponent<AudioSource> ().Play ();
			}
		}
		if (_Currentobjecttype == Typeofobject.Blastset) {
			Enableobj.SetActive (true);
			for (int i = 0; i < Allfireobjs.Length; i++) {
				Allfireobjs [i].SetActive (true);
			}
			for (int i = 0; i < Barellobjs.Length; i++) {
				Barellobjs [i].isKinematic = false;
				// The explosion centre sits one unit from each barrel opposite its local right,
				// with radius 100 and upward modifier 100, so the barrel is pushed along its
				// right. A further force of 1000 is then added along its right.
				Barellobjs [i].AddExplosionForce (2000, Barellobjs [i].transform.position - Barellobjs [i].transform.right, 100, 100.0F);
				Barellobjs [i].AddForce (Barellobjs [i].transform.right * 1000, ForceMode.Force);
			}
			// Cancelling first restarts the 10 s countdown when the blast fires again, so the
			// barrels hide 10 s after the last trigger.
			CancelInvoke ("Disablebarells");
			Invoke ("Disablebarells", 10.0f);
			if (GetComponent<AudioSource> ()) {
				GetComponent<AudioSource> ().Play ();
			}
		}
		if (_Currentobjecttype == Typeofobject.Circlemove) {
			Halfcircle.SetActive (false);
			Fullcircle.SetActive (true);
			Rigidbodyobj.bodyType = RigidbodyType2D.Dynamic;
			// The trigger turns its own GameObject off, so it fires once until it is reactivated.
			gameObject.SetActive (false);
		}
		if (_Currentobjecttype == Typeofobject.CirclemoveEnd) {
			Halfcircle.SetActive (true);
			Fullcircle.SetActive (false);
			Rigidbodyobj.bodyType = RigidbodyType2D.Static;
			gameObject.SetActive (false);
			// Sets the half circle's world z rotation to 0 while keeping x and y, so it rests
			// level once it is static again.
			Vector3 localrotation = Halfcircle.transform.eulerAngles;
			localrotation.z = 0;
			Halfcircle.transform.eulerAngles = localrotation;
		}
	}

	void Disablebarells ()
	{
		if (_Currentobjecttype == Typeofobject.Blastset) {
			for (int i = 0; i < Barellobjs.Length; i++) {
				Barellobjs [i].gameObject.SetActive (false);
			}
		}
	}
}
