using UnityEngine;

public class Motorcycle_Controller : MonoBehaviour
{
	/// <summary>
	/// Set when the bike falls into the "Crash" zone; Crashsetup clears it when it shows the fail page.
	/// </summary>
	public static bool crash;

	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.name == "Crash") {
			crash = true;
		}
	}
}
