/*
 * Holds a Button reference, and its enable, disable and check methods have empty bodies.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckForActiveLvl_BM : MonoBehaviour {

	public Button btn;

	void OnEnable(){
	}

	void chkForActLvls(){

	}

	void OnDisable(){

	}
}
