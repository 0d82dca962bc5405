using UnityEngine;

public class BikeUpgrade : MonoBehaviour
{
	/// <summary>
	/// The bike and outfit chosen in the shop, item numbers from 1.
	/// </summary>
	public static int current_bike = 1;
	public static int current_jacket = 1;
	public static int current_helmet = 1;
	public static int current_pant = 1;
}
