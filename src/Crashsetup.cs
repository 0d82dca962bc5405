/*
 * Sets up a level scene on start and watches for a crash. Start registers the static instance,
 * applies the skybox and theme from Menu.skyboxnumber when LevelParser.mee exists, and loads the
 * level objects. It then scans every GameObject for the lowest y among default-layer objects below
 * -6 and moves the object named Crash 30 units beneath it. Update enables Levelfail when
 * Motorcycle_Controller.crash is set. resetBikea, run as a coroutine, replaces the bike with a
 * fresh copy from Resources.
 */
using UnityEngine;
using System.Collections;

public class Crashsetup : MonoBehaviour
{

	private GameObject[] objects;
	private float[] temp1;
	private int i;
	private GameObject originalBike;
	private GameObject dummyBike;
	public Material[] skybox;
	public GameObject NewlevelCompletesetup;
	public static Crashsetup mee;
	private float Lowestvaluey = 0;
	public GameObject[] themes;

	// Use this for initialization
	void Start ()
	{
		mee = this;
		if (LevelParser.mee) {
			RenderSettings.skybox = skybox [Menu.skyboxnumber];
			ChangeThemeTo (Menu.skyboxnumber);
		}

		print ("Level_User Menu.skyboxnumber" + Menu.skyboxnumber);
		LevelParser.loadMyObjectsAfterSceneLoad ();

		objects = Object.FindObjectsOfType<GameObject> ();

		dummyBike = GameObject.Find ("Playerpos");

		originalBike = GameObject.Find ("modified_arj5_3_orgnew(Clone)");

		// Lowestvaluey starts at 0 and only lower values replace it. Objects at -8 and -12 give
		// -12, which puts Crash at -42, and with nothing below -6 Crash goes to -30.
		for (int i = 0; i < objects.Length; i++) {
			if (objects [i].gameObject.layer == 0) {
				if (objects [i].gameObject.transform.position.y < -6) {
					if (objects [i].gameObject.transform.position.y < 0) {
						if (Lowestvaluey > objects [i].gameObject.transform.position.y) {
							Lowestvaluey = objects [i].gameObject.transform.position.y;
						}
					}
				}
			}
		}

		Lowestvalue ();
	}

	void Awake ()
	{
	}

	void Lowestvalue ()
	{
		GameObject.Find ("Crash").transform.position = new Vector3 (GameObject.Find ("Crash").transform.position.x, Lowestvaluey - 30, GameObject.Find ("Crash").transform.position.z);
	}

	// Update is called once per frame
	void Update ()
	{
		if (Motorcycle_Controller.crash)
		{
			GameObject.Find("Levelfail").GetComponent<Levelfail>().enabled = true;
			// Clearing the flag after one use enables Levelfail once per crash.
			Motorcycle_Controller.crash  =false;
		}
	}

	public IEnumerator resetBikea(){
		yield return new WaitForSeconds(0.1f);
		Destroy (originalBike);
		originalBike = Instantiate (Resources.Load ("modified_arj5_3_orgnew")) as GameObject;
	  
		// A checkpoint from tireCamSwitch takes priority, and otherwise the bike starts at the
		// Playerpos object.
		if (tireCamSwitch.savedPoint) {
			originalBike.transform.position=tireCamSwitch.bikeposNew;
		} else {
			originalBike.transform.position = dummyBike.transform.position;
		}
	}
	public void ChangeThemeTo(int val){
		for (int i = 0; i < themes.Length; i++) {
			themes [i].SetActive (false);
		}
		// All themes are hidden first, so exactly one stays active. An index outside the array
		// throws after the others are already hidden.
		themes [val].SetActive (true);
	}

}
