using UnityEngine;

/// <summary>
/// The coin wallet, kept in PlayerPrefs.
/// </summary>
public class StoreManager
{
	static string coinsKey = "TotalCoins";

	/// <summary>
	/// Raised after each change of the wallet.
	/// </summary>
	public static event System.Action coinsUpdatedEvent;

	public static int totalCoins { get { return GetCoins (); } }

	public static int GetCoins ()
	{
		return PlayerPrefs.GetInt (coinsKey, 0);
	}

	public static void AddCoins (int coins, bool isReward)
	{
		SetCoins (GetCoins () + coins);
	}

	public static void DeductCoins (int coins)
	{
		SetCoins (GetCoins () - coins);
	}

	static void SetCoins (int coins)
	{
		PlayerPrefs.SetInt (coinsKey, coins);
		if (coinsUpdatedEvent != null) {
			coinsUpdatedEvent ();
		}
	}
}
