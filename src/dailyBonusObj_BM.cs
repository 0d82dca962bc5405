using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One day of the daily bonus: its picture and its tick.
/// </summary>
public class dailyBonusObj_BM : MonoBehaviour
{
	public Image thisImg, tick;
}
