/*
 * Moves the camera smoothly after the bike's transform. Awake registers the static instance and
 * starts an intro phase that Setcamnow ends two seconds later. Start takes the target from
 * RBike.obj. Each physics step, Cam eases the yaw and height toward the target, places the camera
 * behind it at distance, and lerps the position at a speed taken from the bike's 2D velocity, or
 * at a fixed speed during the intro. LateUpdate toggles the static long-view flag with the L key
 * and ramps height and distance toward their clamped limits.
 */
using UnityEngine;

public class Camfollow : MonoBehaviour
{
	public Transform player;
	public Transform playerhead;
	public GameObject wantedBike;
	public static Camfollow mee;
	private float Fardistance;
	private float Normaldistance;
	public static bool Islongview;
	private bool IsIntro;
	public float xvalue;
	public float distance = 1;
	public float height = 2;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	private float bba = 0.65f;
	private float Offsetvalue = 0.05f;
	public float angle = 20.0f;
	public float Camspeed;

	void Awake ()
	{
		mee = this;
		IsIntro = true;
		// Until Setcamnow clears IsIntro, Cam uses a fixed catch-up speed instead of the bike's
		// velocity.
		Invoke ("Setcamnow", 2.0f);
	}

	void Start ()
	{
		if (RBike.obj) {
			player = RBike.obj.transform;
			Islongview = false;
		}
	}

	void Setcamnow ()
	{
		IsIntro = false;
	}

	void FixedUpdate ()
	{
		Cam ();
	}

	void LateUpdate ()
	{
		if (Input.GetKeyDown (KeyCode.L)) {
			Islongview = !Islongview;
		}
		// Each frame moves both values by 0.05 toward the chosen end, so a toggle eases in over
		// many frames: height from 3 to 6 takes 60 frames, and distance from 6 to 15 takes 180.
		if (Islongview) {
			height += Offsetvalue;
			distance += Offsetvalue;
			height = Mathf.Clamp (height, 3, 6);
			distance = Mathf.Clamp (distance, 6, 15);
		} else {
			height -= Offsetvalue;
			distance -= Offsetvalue;
			height = Mathf.Clamp (height, 3, 6);
			distance = Mathf.Clamp (distance, 6, 15);
		}
	}

	void Cam ()
	{
		float wantedRotationAngle;
		float wantedHeight;
		float currentRotationAngle;
		float currentHeight;
		Quaternion currentRotation;
		Vector3 pos;
		if (!player) {
			return;
		}
		wantedRotationAngle = player.eulerAngles.y + angle;
		wantedHeight = player.position.y + height;
		currentRotationAngle = transform.eulerAngles.y;
		currentHeight = transform.position.y;
		// Cam is called from FixedUpdate, so Time.deltaTime is the fixed step. With damping 3 and
		// a 0.02 s step, the camera closes 6% of the remaining angle per step, and LerpAngle takes
		// the short way round 360.
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		pos = player.position;

		if (!IsIntro) {
			Camspeed = player.GetComponent<Rigidbody2D> ().velocity.magnitude;
		} else {
			if (GameController.savepoint != Vector3.one) {
				Camspeed = 25;
			} else {
				Camspeed = 2;
			}
		}
		pos -= currentRotation * Vector3.forward * distance;
		pos.y = currentHeight;
		// xvalue here is the one set on the previous call, because the branch below updates it
		// only after this offset is applied.
		pos.x += xvalue;
		// There is a speed floor of 5. A bike moving at 2 units/s still lerps at 5 and the
		// sideways offset is dropped. At 5 or more, the camera shifts 0.5 along x.
		if (Camspeed < 5) {
			Camspeed = 5;
			xvalue = 0;
		} else {
			xvalue = 0.5f;
		}

		// The lerp factor is speed times step. For example, 5 * 0.02 = 0.1 closes 10% of the gap
		// each step. Above 50 units/s with that step the factor passes 1, and Vector3.Lerp clamps
		// it, so the camera snaps onto the target.
		transform.position = Vector3.Lerp (transform.position, pos, Camspeed * Time.deltaTime);
		transform.LookAt (player);
	}
}
