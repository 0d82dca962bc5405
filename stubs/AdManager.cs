// Stand-in for the game's ad and in-app billing services: it shows nothing and sells nothing.
// A purchase always answers unpaid; a reward video counts as watched to its end.
using System;
using UnityEngine;

public class AdManager
{
	public enum PageType
	{
		LvlSelection
	}

	public static AdManager instance = new AdManager ();

	public void RunActions (PageType page, int level, int value)
	{
		Debug.Log ("Ads: interstitial for " + page + " (level " + level + ")");
	}

	/// <summary>Unpaid: the purchase is logged and nothing changes.</summary>
	public void BuyItem (int item, bool consumable, GameObject caller)
	{
		Debug.Log ("Billing: item " + item + " not paid");
	}

	public void ShowRewardVideoWithCallback (Action<bool> callback)
	{
		Debug.Log ("Ads: reward video watched");
		callback (true);
	}

	public void ShowToast (string message)
	{
		Debug.Log ("Toast: " + message);
	}
}
