using UnityEngine;

/// <summary>
/// The PlayerPrefs keys of the menus, and reads and writes of them.
/// </summary>
public class PlayerPrefManager
{
	public static string dailyCTime = "dailyCTime";
	public static string Editor_levelsplayed = "Editor_levelsplayed";
	public static string Last_UserName = "Last_UserName";
	public static string levels_Wa_Unlocked = "levels_Wa_Unlocked";
	public static string levels_Wb_Unlocked = "levels_Wb_Unlocked";
	public static string bikesUnlocked = "bikesUnlocked";
	public static string shirtsUnlocked = "shirtsUnlocked";
	public static string helmetsUnlocked = "helmetsUnlocked";
	public static string pantsUnlocked = "pantsUnlocked";
	public static string totalPacksUnlocked = "totalPacksUnlocked";

	public static bool hasKey (string key)
	{
		return PlayerPrefs.HasKey (key);
	}

	public static string getStrVal (string key, string defaultVal)
	{
		return PlayerPrefs.GetString (key, defaultVal);
	}

	public static void setStrVal (string key, string val)
	{
		PlayerPrefs.SetString (key, val);
	}

	public static int getIntVal (string key, int defaultVal)
	{
		return PlayerPrefs.GetInt (key, defaultVal);
	}

	public static void setIntVal (string key, int val)
	{
		PlayerPrefs.SetInt (key, val);
	}

	/// <summary>
	/// The array stored under key, or count entries of defaultVal when none is stored.
	/// </summary>
	public static int[] getIntArrayVal (string key, int defaultVal, int count)
	{
		if (!hasKey (key)) {
			int[] vals = new int[count];
			for (int i = 0; i < count; i++) {
				vals [i] = defaultVal;
			}
			return vals;
		}
		return System.Array.ConvertAll (getStrVal (key, string.Empty).Split ('_'), int.Parse);
	}

	/// <summary>
	/// Stores the array joined with "_".
	/// </summary>
	public static void setIntArrayVal (string key, int[] vals)
	{
		setStrVal (key, string.Join ("_", vals));
	}
}
