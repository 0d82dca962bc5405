/*
 * Shows the coin balance in a Text. OnEnable subscribes to StoreManager.coinsUpdatedEvent and
 * writes the current count, and OnDisable unsubscribes so a disabled label gets no updates.
 */
using UnityEngine;
using UnityEngine.UI;
public class CoinsStatus : MonoBehaviour {

	public Text txt;

	void OnEnable () {
		StoreManager.coinsUpdatedEvent += updateCoins ;
		if (txt == null) {
			txt = GetComponent<Text> ();
		}
		txt.text = StoreManager.GetCoins ()+"";
	}
	void updateCoins(){
		if (txt) {
			txt.text = StoreManager.GetCoins ()+"";
		}
	}
	private void OnDisable(){
		StoreManager.coinsUpdatedEvent -= updateCoins;
	}

}
