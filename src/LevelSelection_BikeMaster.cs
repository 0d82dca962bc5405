/*
 * Runs the level selection page. Open shows its objects, takes the current and next level from the
 * world A unlocked count, hides objectsType1[2] once the selected world has 15 unlocked, marks
 * unlocked buttons and shows the matching play image. Next and Prev step M_currentLevel with a
 * fill animation. OpenUpgrade opens the upgrade page for an unlocked level and otherwise asks
 * AdManager to buy. The static level fields are shared with other scripts; LevelSObject writes
 * SelectedLevel.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection_BikeMaster : MonoBehaviour 
{
	public Menu_BikeMaster menuScriptRef;
	public UpgradePage_BikeMaster upgradeScriptRef;
	public SelectWorld_BM worldSelectionRef;
	public RateUs_BM rateScriptRef;

	public GameObject[] objs;
	public GameObject[] objectsType1;
	public GameObject[] objectsType2;
	public GameObject[] objectsType3;

	public Sprite[] titleImgs;

	public Image PlayBtnn;
	// Use this for initialization
	public static int SelectedLevel=1;
	public static LevelSelection_BikeMaster mee;


	void Start()
	{
		mee=this;
		// Saved once, so ButtonsChecker offsets from the start position instead of adding to
		// earlier shifts.
		contentStartX=LvlContent.transform.localPosition.x;
	}

	public void showrating()
	{
		Debug.Log ("showrate");

	}
	int levelsUnlocked =1;

	public static int NextPlayLevel;

	public static int M_currentLevel=1;
	public GameObject LvlContent;
	float contentStartX;
	public GameObject[] LvlObj;
	public void Open()
	{
		foreach (var item in objs) 
		{
			item.SetActive (true);
		}

		NextPlayLevel=M_currentLevel=PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wa_Unlocked,1);
		Debug.Log ("M_currentLevel   "+M_currentLevel);
		if( SelectWorld_BM.selectedWorld==1)
		{
			if(PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wa_Unlocked,1)>=15)
			{
				objectsType1[2].SetActive(false);
			}
		}
		else if( SelectWorld_BM.selectedWorld==2)
		{
			if(PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wb_Unlocked,1)>=15)
			{
				objectsType1[2].SetActive(false);
			}
		}
		LevlNumb_txt.text="LEVEL "+M_currentLevel;

		ButtonsChecker ();

		// lvlImages is indexed directly by level number, so it needs an entry at index
		// M_currentLevel.
		PlayBtnn.sprite = lvlImages [M_currentLevel];
		AdManager.instance.RunActions(AdManager.PageType.LvlSelection,LevelsManager.levelToLoad,0);
	}


	public Sprite[] lvlImages;
	public Text LevlNumb_txt;
	public void ButtonsChecker()
	{
		
		Debug.Log ("NextPlayLevel  "+NextPlayLevel);

		// Walks the first 20 buttons, so LvlObj needs at least 20 entries. Buttons below the
		// unlocked count hide their first child (with 3 unlocked, buttons 0 to 2), and button
		// NextPlayLevel - 1 pulses with a looping scale.
		for(int i=0;i<20;i++)
		{
			if (i < PlayerPrefManager.getIntVal (PlayerPrefManager.levels_Wa_Unlocked, 1))
			{
				LvlObj [i].transform.GetChild (0).gameObject.SetActive (false);
			} 
			if (NextPlayLevel-1 == i) 
			{
				iTween.ScaleFrom (LvlObj [i].gameObject, iTween.Hash ("x", 0.95f, "y", 0.95f, "time", 0.5f, "islocal", true, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear));

			
			}
		}
		// Shifts the content from its start toward the page holding the next level: above 10 by
		// 10000, and from 6 to 10 by 1300.
		if (NextPlayLevel > 10) 
		{
			LvlContent.transform.localPosition = new Vector3 (contentStartX - 10000, LvlContent.transform.localPosition.y, LvlContent.transform.localPosition.z);
		}
		else if (NextPlayLevel > 5) 
		{
			LvlContent.transform.localPosition = new Vector3 (contentStartX - 1300, LvlContent.transform.localPosition.y, LvlContent.transform.localPosition.z);
		}
	}
	/// <summary>
	/// Fades the play image out and back in, then writes the label in Compledd; the level stays
	/// between 1 and the last one with an image.
	/// </summary>
	public void NextClick()
	{
		// The first tween empties the play image's fill over 0.2 s; the second waits 0.3 s,
		// refills it and then calls Compledd. The sprite and level change at once, under the fade.
		iTween.ValueTo(gameObject,iTween.Hash("from",1,"to",0,"easetype",iTween.EaseType.linear,"time",0.2f,"onupdate","UpdateText"));
		iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",1,"easetype",iTween.EaseType.linear,"time",0.2f,"delay",0.3f,"onupdate","UpdateText","oncomplete","Compledd"));
		// With 21 images the level stays within 1 to 20, so Next at 20 keeps 20.
		M_currentLevel=Mathf.Clamp(M_currentLevel+1,1,lvlImages.Length-1);
		LevlNumb_txt.text="";
		PlayBtnn.sprite = lvlImages [M_currentLevel];

	}
	public void PrevClick()
	{
		iTween.ValueTo(gameObject,iTween.Hash("from",1,"to",0,"easetype",iTween.EaseType.linear,"time",0.2f,"onupdate","UpdateText"));
		iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",1,"easetype",iTween.EaseType.linear,"time",0.2f,"delay",0.3f,"onupdate","UpdateText","oncomplete","Compledd"));
		// Prev at 1 stays at 1 through the same clamp.
		M_currentLevel=Mathf.Clamp(M_currentLevel-1,1,lvlImages.Length-1);
		LevlNumb_txt.text="";
		PlayBtnn.sprite = lvlImages [M_currentLevel];
	}
	void Compledd()
	{
		LevlNumb_txt.text="LEVEL "+M_currentLevel;
	}
	void UpdateText(float val)
	{
		PlayBtnn.fillAmount=val;
	}
	private float moveValue = 100f;
	
	/// <summary>
	/// Each enable replays the entrance: type 1 objects drop from 100 units above, type 2 rise from
	/// 100 below, and type 3 fade in from transparent. The daily challenge flag is also cleared.
	/// </summary>
	void OnEnable()
	{
		foreach (var item in objectsType1) 
		{
			iTween.MoveFrom (item, iTween.Hash ("y", item.transform.position.y + moveValue, "time", 1));
		}
		foreach (var item in objectsType2) 
		{
			iTween.MoveFrom (item, iTween.Hash ("y", item.transform.position.y - moveValue, "time", 1));
		}
		foreach (var item in objectsType3) 
		{
			iTween.FadeFrom (item, iTween.Hash ("a", 0, "time", 0.5f));
		}
		DailyChallangePage_BM.isDailyChalLevelPlaying = false;
		
	}


	public void Close()
	{
		foreach (var item in objs) 
		{
			item.SetActive (false);
		}
	}

	public void OpenWorldSelection()
	{
		Close ();
		worldSelectionRef.Open ();
	}

	public void OpenMenu()
	{
		Close ();
		menuScriptRef.Open (0f);
	}

	
	public void StoreLevlsunlock()
	{
		Debug.Log ("unlock levels..");
	}

	public void unlockalllevels()
	{
		// 15 matches the threshold in Open, so objectsType1[2] is hidden here as well.
		PlayerPrefManager.setIntVal(PlayerPrefManager.levels_Wa_Unlocked,15);
		PlayerPrefManager.setIntVal(PlayerPrefManager.levels_Wb_Unlocked,15);
		objectsType1[2].gameObject.SetActive(false);
		ButtonsChecker ();
	}
	/// <summary>
	/// M_currentLevel takes val even when that level is locked. With 4 unlocked in world A, val 3
	/// opens the upgrade page with SelectedLevel 3, while val 5 calls AdManager.BuyItem instead.
	/// </summary>
	public void OpenUpgrade(int val=1)
	{
		M_currentLevel = val;
		Debug.Log ("SelectedLevel " + M_currentLevel + " stats " + PlayerPrefManager.getIntVal (PlayerPrefManager.levels_Wa_Unlocked, 1));

		if(PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wa_Unlocked,1)>=M_currentLevel)
		{
			SelectedLevel = M_currentLevel;

			Close ();
			upgradeScriptRef.gameObject.SetActive (true);
			upgradeScriptRef.Open ();

		}
		else
		{
			AdManager.instance.BuyItem(2,true,gameObject);
		}
		
	}
}
