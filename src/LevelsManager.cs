/*
 * A static level number, set by the upgrade page before the play scene loads.
 */
using UnityEngine;

public class LevelsManager : MonoBehaviour
{
	public static int levelToLoad;
}
