using UnityEngine;

public class tireCamSwitch : MonoBehaviour
{
	/// <summary>
	/// When savedPoint is set, a retried bike starts at bikeposNew.
	/// </summary>
	public static bool savedPoint;
	public static Vector3 bikeposNew;
}
