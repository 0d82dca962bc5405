/*
 * Keeps one object alive across scene loads that runs an hours:minutes:seconds countdown in a
 * GUIText, checks a server version number at start to slide an update popup in or out, and saves
 * level-editor layouts. saveToServer builds an XML string from MainView.allobjs and picks a level
 * key. It then either writes the XML and level settings to PlayerPrefs through localSaveFun, or
 * encodes it to UTF-8 in the bytes field before calling UploadXMLDataToParse. Other scripts reach
 * it through the static mee, startime and dialychallenge fields, and Update drives the timer and
 * popup clicks each frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Text;
using System.IO;
using Facebook;
using Facebook.MiniJSON;
using System.Net;
using Facebook.Unity;

public class LevelParser : MonoBehaviour
{
	private	string timedis;
	private float sec;

	private int min;
	private int hou;
	public static GUIText displaytimer;
	public static bool startime=false;
	public static LevelParser mee;

	private static string levelpath;

	public GUIStyle spublishStyle;
	public static bool dialychallenge;

	public GameObject loadingscreen;

	public GUITexture preloaderScreen;
	
	public GUITexture updateBtn;
	public GUITexture UpdatePopup;
	public GUITexture CloseBtn;

	public GUITexture publishpopup;
	public GUITexture publishpopupokbtn;

	public Material[] skybox;
	/*Xml management sart*/

	string XmlizedString = "<main>"+
			"</main>";

	string[] atoz=new string[]{"A","B","C","D","E","F","G","H","I","J","k","L","M","N","O","P","Q","R","S","T","U","V","W","X","Y","Z"};

	bool parseOneLevelReady;
	static XmlNodeList allnodes;

	public static string _FileName;
	public bool UploadError;
	public bool Uploaddone;

	/// <summary>
	/// DontDestroyOnLoad keeps this component across scene changes. The scene must hold a
	/// GameObject named CountDowntimer with a GUIText; otherwise GetComponent is called on the null
	/// that GameObject.Find returns, and Start throws.
	/// </summary>
	void Start()
	{
		loadingscreen.gameObject.SetActive(false);
		DontDestroyOnLoad(this.gameObject);
		DontDestroyOnLoad(this);
		mee=this;

		startime=true;
		sec=0;
		min=0;
		hou=0;
		displaytimer = GameObject.Find("CountDowntimer").GetComponent<GUIText>();
		displaytimer.fontSize = Screen.width/60;
		
		if(!PlayerPrefs.HasKey("ulevelss"))
		{
			PlayerPrefs.SetString("ulevelss",System.String.Empty);	
		}
		if(!PlayerPrefs.HasKey("createulevels"))
		{
			PlayerPrefs.SetString("createulevels",System.String.Empty);
		}
		print("facebook Inteddd..");
		StartCoroutine("getCurrentVerion");
	}
	public void getLevelDataAt(string id,bool local)
	{
		return;
	}
	void ShowLoading()
	{
		loadingscreen.gameObject.SetActive(true);
		
	}
	
	void HideLoading()
	{
		loadingscreen.gameObject.SetActive(false);
		
	}
	
	public void getOneLevelFromParse(string namee)
	{
		return;
	}
	public void readDataOneLevelready()
	{
		return;
	}
	void parseLevelXMAndLCreateObjs(XmlDocument xmlDoc)
	{
		return;
	}
	public static void loadMyObjectsAfterSceneLoad()
	{
		return;
	}

	public void UploadXMLDataToParse()
	{
		return;
	}
	
	void UpdateMeForUpLoadxMLParse()
	{
		return;
	}
	byte[] bytes;
	private byte[] StringToUTF8ByteArray(string pXmlString)
	{
		UTF8Encoding encoding = new UTF8Encoding();
		return encoding.GetBytes(pXmlString);
	}

	/// <summary>
	/// Works only in the LevelEditor scene and otherwise logs and returns. An edited level reuses
	/// overwriteLevelName so the save replaces it, while a new one gets a random six-digit key; the
	/// XML is built before the key is chosen.
	/// </summary>
	public void saveToServer(bool local)
	{
		//== NEW File Saving Steps===//

		if(Application.loadedLevelName!="LevelEditor")
		{
			print("you are not into LevelEditor saveToServer Not Works..");
			return;
		}

		//create xml string
		XmlizedString = getallobj_str();
		if(prevCreated.lvledit==true)
		{
			_FileName=prevCreated.overwriteLevelName;
			print("Same file saving Overwrite...");
		}
		else
		{
			_FileName=randomIDGenerator();
			print("New file saving..."+_FileName);
		}

		if(local==true)
		{
			localSaveFun();
			
		}
		//upload it
		else
		{
			if(loadingscreen)
			{
				loadingscreen.gameObject.SetActive(true);
			}

			bytes = StringToUTF8ByteArray(XmlizedString);

			UploadXMLDataToParse();
		}
	}

	void localSaveFun()
	{
		PlayerPrefs.SetString(_FileName,XmlizedString);

		// createulevels is an underscore-joined index of saved keys. A key already in it skips the
		// index and settings writes, so later saves of that level only replace the XML stored
		// under the key.
		if(PlayerPrefs.GetString("createulevels").Contains(_FileName)==false)//if not create new one
		{
			print("saved prev level in local database="+PlayerPrefs.GetString("createulevels"));
			// No separator is added while the index is still empty: "" becomes "375812", then
			// "375812_461237".
			if(PlayerPrefs.GetString("createulevels").Length<2)
				PlayerPrefs.SetString("createulevels",PlayerPrefs.GetString("createulevels")+_FileName);
			else
			PlayerPrefs.SetString("createulevels",PlayerPrefs.GetString("createulevels")+"_"+_FileName);

			PlayerPrefs.SetInt(_FileName+"skyboxnumber",Menu.skyboxnumber);
			PlayerPrefs.SetInt(_FileName+"lvldistance",Menu.lvldistance);
			PlayerPrefs.SetString(_FileName+"ispublished","false");
			PlayerPrefs.SetString(_FileName+"uname",PlayerPrefs.GetString(PlayerPrefManager.Last_UserName));
			prevCreated.overwriteLevelName=_FileName;
			prevCreated.lvledit=true;
		}
		print("saved to local ="+PlayerPrefs.GetString("createulevels")+" "+_FileName+"uname="+PlayerPrefs.GetString(_FileName+"uname"));
	}
	/// <summary>
	/// Range with int bounds excludes the upper bound, so each of the six digits is 1 to 8, e.g.
	/// "375812"; 0 and 9 never appear.
	/// </summary>
	string randomIDGenerator()
	{
		return UnityEngine.Random.Range(1,9).ToString()+UnityEngine.Random.Range(1,9).ToString()+UnityEngine.Random.Range(1,9).ToString()+UnityEngine.Random.Range(1,9).ToString()+UnityEngine.Random.Range(1,9).ToString()+UnityEngine.Random.Range(1,9).ToString();
		
	}

	string getallobj_str()
	{
		// The root holds the skybox number and distance joined by an underscore, e.g. skybox 2 and
		// distance 500 give skyno='2_500'.
		string xml="<levels skyno='"+Menu.skyboxnumber+"_"+Menu.lvldistance+"'>";
		print("getAllObjs="+MainView.allobjs+"_"+MainView.allobjs.Count);
		foreach (GameObject obj in MainView.allobjs)
		{
			// Unity's bool conversion skips null or destroyed entries, so only live objects become
			// el elements with name, x, y and z rotation.
			if(obj)
			{
				xml=xml+"<el name='"+obj.name+"' xx='"+obj.transform.position.x+"' yy='"+obj.transform.position.y+"' rotz='"+obj.transform.eulerAngles.z+"' />";
			}
		}
		xml=xml+"</levels>";
		Debug.Log("Saving XML="+xml);
		return xml;
	}

	void Update()
	{
		if(parseOneLevelReady==true)
		{
			parseOneLevelReady=false;
			readDataOneLevelready();
		}
		//== New Parse functions Update

		UpdateMeForUpLoadxMLParse();

		if (Input.GetMouseButtonDown(0))
		{
			forerrorpop(Input.mousePosition);
		}
		
		if(dialychallenge==true)
		{
			dialychallenge=false;
			sec=60;
			min=59;
			hou=23;
		}


		if(startime==true)
		{
			sec-=Time.deltaTime;
			// When whole seconds reach 0 and minutes remain, a minute is taken and sec restarts at
			// 60, e.g. 0:5:0.4 becomes 0:4:60.
			if(Mathf.Floor(sec)==0 && min!=0)
			{
				sec=60;
				min-=1;
			}
			// While hours remain, min restarts at 60 after an hour is taken; hou is held at 0 and
			// never goes negative.
			if(min==0)
			{
				hou-=1;
				if(hou<=0)
				{
					hou=0;
				}
				else
				{
					min=60;	
				}
			}
			
			timedis=hou.ToString()+":"+min.ToString()+":"+Mathf.Floor(sec).ToString();	
			displaytimer.text=timedis;
		}
		
		// startime follows sec, so the countdown stops once sec reaches 0. Start leaves sec at 0,
		// so the first frame stops it until dialychallenge loads 23:59:60.
		if(sec<=0)
		{
			startime=false;
		}
		else
		{
			startime=true;
		}
		
	}

	
	/// <summary>
	/// Hit-tests the click against the popup buttons' screen rects. The close button slides the
	/// three popup parts down over 0.5 s and loads the Menu scene through gomenuf one second later,
	/// after the slide ends.
	/// </summary>
	void forerrorpop(Vector2 poss)
	{
		if(updateBtn.GetScreenRect().Contains(poss)== true)
		{
			Application.OpenURL("market://details?id=com.example.stuntgame");
		}
		if(CloseBtn.GetScreenRect().Contains(poss)== true)
		{
			Premenu.runWithOutStop=true;
			iTween.MoveTo(UpdatePopup.gameObject,iTween.Hash("y",-0.45,"time",0.5f,"delay",0,"easetype","easeInExpo"));
			iTween.MoveTo(updateBtn.gameObject,iTween.Hash("y",-0.48,"time",0.5f,"delay",0,"easetype","easeInExpo"));
			iTween.MoveTo(CloseBtn.gameObject,iTween.Hash("y",-0.65,"time",0.5f,"delay",0,"easetype","easeInExpo"));
			Invoke("gomenuf",1f);
		}
	}
	void gomenuf()
	{
		Application.LoadLevel("Menu");
	}

	/// <summary>
	/// Blocks the calling thread on a synchronous request. Only a status from 200 to 298 is read,
	/// and at most its first 80 characters are returned. Any exception returns "", including the
	/// WebException that GetResponse throws for error statuses.
	/// </summary>
	public string GetHtmlFromUri(string resource)
	{
		string html = string.Empty;
		HttpWebRequest req = (HttpWebRequest)WebRequest.Create(resource);
		try
		{
			using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
			{
				bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
				if (isSuccess)
				{
					using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
					{
						//We are limiting the array to 80 so we don't have to parse the entire html document
						//this also just cuts off the length of the html document.
						char[] cs = new char[80];
						// ReadBlock reads until 80 chars or the end; only the chars read are appended.
						int read = reader.ReadBlock(cs, 0, cs.Length);
						for (int i = 0; i < read; i++)
						{
							html +=cs[i];
						}
					}
				}
			}
		}
		catch
		{
			return "";
		}
		return html;
	}
	string countPlayedURL="http://levels.example/levels/totalplayed.php?levelname=";
	string versioncheckurl="http://levels.example/levels/currentversion.php";
	string mycurrentVerion="21";

	IEnumerator hitCountPlay(string lvl)
	{
		if(lvl.Contains(".xml")==true)
		{
			// Keeps the text before the first dot, e.g. "375812.xml" becomes "375812".
			lvl=lvl.Split('.')[0];
		}
		WWW www=new WWW(countPlayedURL+lvl);
		Debug.Log("play count incrementor"+lvl);
		yield return www;
		if(www.error==null)
		{
			print("added play count +++");
		}
	}

	public static void shareMyLevelCode(string levelcodee)
	{
	}

	/// <summary>
	/// Runs once from Start. A reply whose integer differs from mycurrentVerion sets
	/// Premenu.runWithOutStop to false and slides the popup and its buttons into view, which
	/// forerrorpop's close branch reverses. A reply that is not an integer makes int.Parse throw
	/// and ends the coroutine.
	/// </summary>
	IEnumerator getCurrentVerion()
	{
		WWW www=new WWW(versioncheckurl);
		Debug.Log("dev getting versionr");
		yield return www;
		if(www.error==null)
		{
			if(int.Parse(mycurrentVerion)!=int.Parse(www.text))
			{
				print("dev got current version="+www.text+"!==?? myveriosn="+mycurrentVerion);
				
				Premenu.runWithOutStop=false;
				iTween.MoveTo(UpdatePopup.gameObject,iTween.Hash("y",0.62,"time",0.5f,"delay",0,"easetype","easeInExpo"));
				iTween.MoveTo(updateBtn.gameObject,iTween.Hash("y",0.66,"time",0.5f,"delay",0,"easetype","easeInExpo"));
				iTween.MoveTo(CloseBtn.gameObject,iTween.Hash("y",0.8,"time",0.5f,"delay",0,"easetype","easeInExpo"));
			}
		}
	}
	
}
