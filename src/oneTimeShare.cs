/*
 * Animates a panel's contents each time it is enabled: type-one objects slide in from 100 units
 * left, then type-two objects grow from zero scale one after another; Close and ShareAndUnlock
 * hide the panel.
 */
using UnityEngine;

public class oneTimeShare : MonoBehaviour {

	public GameObject[] objectsType1;
	public GameObject[] objectsType2;

	private float val = 100;

	// Use this for initialization
	void Start () {
	
	}

	void OnEnable()
	{
		Time.timeScale = 1;

		foreach(GameObject thisObject in objectsType1){
			iTween.MoveFrom(thisObject,iTween.Hash("x",thisObject.transform.position.x-val,"time",0.5f,"delay",0f));
		}

		float delay = 0.5f;

		foreach(GameObject thisObject in objectsType2){
			iTween.ScaleFrom(thisObject,iTween.Hash("Scale",Vector3.zero,"time",1f,"delay",delay));
	
			// Each type-two object starts 0.2 s after the previous one, so the third begins at 0.9
			// s.
			delay += 0.2f; 
		}
	}
	public void Close(){
		gameObject.SetActive (false);
		Time.timeScale = 1;
	}

	public void Open(){
		gameObject.SetActive (true);
	}

	public void ShareAndUnlock(){
		
		Close ();
	}

}
