/*
 * Shows the chosen showroom bike and dresses the rider. Awake makes this the static Instance.
 * UpdateBike switches on only bikes[current_bikeMenu - 1] and passes the 1-based helmet, jacket
 * and pant choices to the rider as textures.
 */
using UnityEngine;

/// <summary>
/// The showroom bike and rider: item numbers start at 1.
/// </summary>
public class BikeUpgrade_Menu : MonoBehaviour
{
	public static BikeUpgrade_Menu Instance;
	public int current_bikeMenu = 1;
	public int current_jacketMenu = 1;
	public int current_helmetMenu = 1;
	public int current_pantMenu = 1;
	public GameObject[] bikes;
	public RBike_Upgrade rider;
	public Texture[] helmets, jackets, pants;

	void Awake ()
	{
		Instance = this;
	}

	public void UpdateBike ()
	{
		for (int i = 0; i < bikes.Length; i++) {
			bikes [i].SetActive (i == current_bikeMenu - 1);
		}
		rider.SetHelmetTexture (helmets [current_helmetMenu - 1]);
		rider.SetCharJacketTexture (jackets [current_jacketMenu - 1]);
		rider.SetCharPantTexture (pants [current_pantMenu - 1]);
	}
}
