/*
 * Checks the level parser against a local levels server that the default HTTP proxy points every
 * request at. A version check decides whether an update popup slides in. The tests also cover the
 * daily countdown, editor levels saved to player prefs as XML, and page fetches that return a body
 * or an empty string. Parser builds the scene inactive, wires the popup and buttons, activates it
 * and steps frames until Premenu.runWithOutStop turns false or 100 frames pass. It then runs 0.6 s
 * more so the slide tweens can settle.
 */
using System.Net;
using System.Net.Http;
using System.Threading;
using UnityEngine;
using Xunit;
using static Xunit.Assert;

public class LevelParserTests : Scene
{
	/// <summary>
	/// Replaced on every Parser call, and kept so a test can stop a server it left running.
	/// </summary>
	LevelsServer server;
	/// <summary>
	/// Kept as fields so Heights can read where the parser has moved them.
	/// </summary>
	GUITexture popup, updateBtn, closeBtn;

	/// <summary>LevelParser's scene; its fixed host is reached through the proxy: a levels server at version, stopped at 0.</summary>
	LevelParser Parser (int version = 0)
	{
		server = new LevelsServer (version);
		// Routing all HttpClient traffic through this proxy makes the parser's fixed host reach
		// the local server on its port.
		HttpClient.DefaultProxy = new WebProxy ("http://127.0.0.1:" + server.port);
		// Version 0 stops the server at once, so the version request fails, just as with no
		// network.
		if (version == 0) {
			server.Stop ();
		}
		// The tests read this flag turning false as the sign that the update popup took over the
		// start-up.
		Premenu.runWithOutStop = true;
		// Built inactive so every field below is set before the component's start-up code runs on
		// activation.
		GameObject root = Inactive ("LevelParser");
		LevelParser parser = root.AddComponent<LevelParser> ();
		parser.loadingscreen = Make ("Loading", root);
		// The countdown test finds this label by name, so the name must stay as it is.
		Make ("CountDowntimer", root).AddComponent<GUIText> ();
		// The y values are the off-screen rest positions that the no-popup and closed-popup cases
		// compare against.
		parser.UpdatePopup = popup = Add<GUITexture> ("UpdatePopup", root, 0.5f, -0.45f);
		parser.updateBtn = updateBtn = Add<GUITexture> ("UpdateBtn", root, 0.4f, -0.48f);
		parser.CloseBtn = closeBtn = Add<GUITexture> ("CloseBtn", root, 0.8f, -0.65f);
		// A 100 by 40 inset centred on each button is the click area, so a click up to 50 px
		// across and 20 px up or down still hits it.
		updateBtn.pixelInset = closeBtn.pixelInset = new Rect (-50, -20, 100, 40);
		root.SetActive (true);
		// Waits at most 100 frames, about 0.5 s with the 5 ms sleeps, for the background version
		// request, and stops early once the flag clears.
		for (int i = 0; i < 100 && Premenu.runWithOutStop; i++) {
			Engine.Frame ();
			Thread.Sleep (5);
		}
		Engine.Run (0.6f);
		return parser;
	}

	/// <summary>
	/// Version 21 counts as the current version and 0 as no server. In both cases the flag must
	/// stay true and the popup must stay at its rest height of -0.45.
	/// </summary>
	[Theory]
	[InlineData (21)]
	[InlineData (0)]
	public void SameVersionOrNoServerBringsNoPopup (int version)
	{
		Parser (version);
		Equal ((true, -0.45f), (Premenu.runWithOutStop, popup.transform.position.y));
	}

	float[] Heights ()
	{
		// Rounded to 4 decimals so tweened floats can be compared exactly with the expected
		// heights.
		return System.Array.ConvertAll (new[] { popup, updateBtn, closeBtn }, t => System.MathF.Round (t.transform.position.y, 4));
	}

	[Fact]
	public void AnotherVersionBringsTheUpdatePopupWhoseButtonsOpenTheStoreOrCloseIt ()
	{
		Parser (22);
		False (Premenu.runWithOutStop);
		// A different version slides the popup, update button and close button up to 0.62, 0.66
		// and 0.8.
		Equal (new[] { 0.62f, 0.66f, 0.8f }, Heights ());
		// Viewport positions times a 1280 by 720 screen give the update button's centre: (512,
		// 475.2).
		Input.Click (new Vector2 (0.4f * 1280, 0.66f * 720));
		Engine.Frame ();
		Contains ("OpenURL market://details?id=com.example.stuntgame", log.ToString ());
		// 0.8 × 1280 + 40 = 1064 and 0.8 × 720 − 10 = 566 lie inside the close button's ±50 by ±20
		// inset.
		Input.Click (new Vector2 (0.8f * 1280 + 40, 0.8f * 720 - 10));
		Engine.Run (0.9f);
		Equal (new[] { -0.45f, -0.48f, -0.65f }, Heights ());
		// After 0.9 s the buttons are back at rest but the menu is not loaded yet, so the level
		// change waits until the slide-out has finished.
		True (Premenu.runWithOutStop && Application.loadedLevelName != "Menu");
		Engine.Run (0.15f);
		Equal ("Menu", Application.loadedLevelName);
		// The version 22 server is still running, so it is stopped here.
		server.Stop ();
	}

	[Fact]
	public void CountdownRestartsAt24HoursOnlyWhenAsked ()
	{
		Parser ();
		GUIText label = GameObject.Find ("CountDowntimer").GetComponent<GUIText> ();
		// While LevelParser.dialychallenge is false, the label keeps whatever it shows, even after
		// a second.
		string idle = label.text;
		Engine.Run (1);
		Equal (idle, label.text);
		LevelParser.dialychallenge = true;
		Engine.Run (0.04f);
		string shown = label.text;
		Engine.Run (1);
		// Once the flag is set, the label starts at 23:59:59 and loses one second per second of
		// play.
		Equal ("23:59:59 23:59:58", shown + " " + label.text);
	}

	[Fact]
	public void SavesEditorLevelsAsXmlAndOverwritesTheSameIdOnlyInTheLevelEditor ()
	{
		// Loading the editor scene first is what makes saveToServer treat this as an editor save.
		Application.LoadLevel ("LevelEditor");
		LevelParser parser = Parser ();
		// Existing ids in the list are kept, and the new id is appended after an underscore.
		PlayerPrefs.SetString ("createulevels", "111111");
		PlayerPrefs.SetString (PlayerPrefManager.Last_UserName, "rider");
		Menu.skyboxnumber = 2;
		Menu.lvldistance = 300;
		prevCreated.lvledit = false;
		GameObject gone = Make ("Gone");
		MainView.allobjs.AddRange (new[] { Make ("Ramp", null, 1.5f, 2), gone, Make ("Rock", null, -4) });
		MainView.allobjs [0].transform.eulerAngles = new Vector3 (0, 0, 90);
		// The object is destroyed after it is added, so the XML must skip list entries that no
		// longer exist.
		Object.Destroy (gone);
		parser.saveToServer (true);
		string id = LevelParser._FileName;
		Matches ("^[1-8]{6}$", id);
		// The skyno attribute joins the skybox number and the distance with an underscore. A 90
		// degree rotation may read back as 89.99…, so the pattern accepts both.
		Matches ("^<levels skyno='2_300'><el name='Ramp' xx='1.5' yy='2' rotz='(90|89.99+)' /><el name='Rock' xx='-4' yy='0' rotz='0' /></levels>$", PlayerPrefs.GetString (id));
		Equal (("111111_" + id, 2, 300, "false", "rider"), (PlayerPrefs.GetString ("createulevels"), PlayerPrefs.GetInt (id + "skyboxnumber"), PlayerPrefs.GetInt (id + "lvldistance"), PlayerPrefs.GetString (id + "ispublished"), PlayerPrefs.GetString (id + "uname")));
		MainView.allobjs.Clear ();
		parser.saveToServer (true);
		// Saving again with an empty list reuses the same id, rewrites its XML and does not append
		// the id to the list a second time.
		Equal ((id, "<levels skyno='2_300'></levels>", "111111_" + id), (LevelParser._FileName, PlayerPrefs.GetString (id), PlayerPrefs.GetString ("createulevels")));
		Application.LoadLevel ("Menu");
		prevCreated.lvledit = false;
		parser.saveToServer (true);
		// Once back in the menu with lvledit false, a save still leaves the file name unchanged.
		Equal (id, LevelParser._FileName);
	}

	[Fact]
	public void GetHtmlFromUriGivesTheFirst80CharactersOfA2xxPageElseEmpty ()
	{
		server = new LevelsServer (22);
		HttpClient.DefaultProxy = new WebProxy ("http://127.0.0.1:" + server.port);
		LevelParser parser = Inactive ("Parser").AddComponent<LevelParser> ();
		string url = "http://levels.example/levels/";
		// A 2xx page returns its body as text. A missing page, or a server that has stopped, gives
		// an empty string.
		Equal ("22", parser.GetHtmlFromUri (url + "currentversion.php"));
		Equal ("", parser.GetHtmlFromUri (url + "missing.php"));
		server.Stop ();
		Equal ("", parser.GetHtmlFromUri (url + "currentversion.php"));
	}
}
