/*
 * Runs the daily bonus panel, which marks claimed days and plays entry tweens. Start greys every
 * day tile, ticks the tiles before RCCoins.GetCurrentDay and whitens the current one. OnEnable
 * slides, scales and fades three object groups in with iTween and sets the static dailyBonusOpened
 * flag. ClaimBonus adds the coins returned by RCCoins.AddDailyCoins, ticks the tile at
 * GetCurrentDay minus one, and closes the panel after half a second.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyBonus_BM : MonoBehaviour {
	
	
	public Menu_BikeMaster menuScriptRef;
	public static bool dailyBonusOpened = false;

	public GameObject[] objectsType1,objectsType2,objectsType3;
	private float val=1000;

	public Scrollbar _scrollBar;

	public dailyBonusObj_BM[] objects;

	public Text rewardTxt;
	public int TodayReward;

	void Start(){
		_scrollBar.value = 0;

		for (int i = 0; i < objects.Length; i++) {
			objects [i].thisImg.color = Color.grey;
		} 
		for (int i = 0; i < RCCoins.GetCurrentDay (); i++) {
			objects [i].tick.gameObject.SetActive (true);
		}
		// GetCurrentDay is used as a zero-based index, so it must be below objects.Length.
		objects [RCCoins.GetCurrentDay()].thisImg.color = Color.white;
	}
	void OnEnable(){
		
		foreach(GameObject temp in objectsType1)
		{
			iTween.Stop(temp);
			// Each element starts 1000 units above its position and drops back over 1.5 s. Calling
			// Stop first clears tweens left over from a previous opening.
			iTween.MoveFrom(temp,iTween.Hash("y",temp.transform.position.y+val,"time" , 1.5f, "delay", 0f));
		}
		float delay = 0.5f;	 
		foreach(GameObject temp in objectsType2)
		{
			iTween.Stop(temp);
			iTween.ScaleFrom(temp, iTween.Hash("Scale", Vector3.zero, "time", 1.0f, "delay", delay));
			// Scale-ins are staggered 0.2 s apart, at 0.5, 0.7 and 0.9 s for the first three.
			delay += 0.2f;
		}
		foreach(GameObject temp in objectsType3)
		{
			iTween.Stop(temp);
			iTween.FadeFrom(temp,iTween.Hash("a" , 0 , "time" , 1f));
		} 
		dailyBonusOpened = true;
	}
	public void Close()
	{
		this.gameObject.SetActive (false);

	}
	public void Open(){
		this.gameObject.SetActive (true);
	

	}
	public void OpenMenu()
	{
		Close ();
		menuScriptRef.Open (0);
	}
	public void ClaimBonus()
	{
		StoreManager.AddCoins(RCCoins.AddDailyCoins (), true);
	
		objects[RCCoins.GetCurrentDay() - 1].tick.gameObject.SetActive(true);
		Invoke ("Close", 0.5f);
	}
}
