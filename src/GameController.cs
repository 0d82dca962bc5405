using UnityEngine;

public class GameController : MonoBehaviour
{
	/// <summary>
	/// Where the level restarts from; Vector3.one until a save point exists.
	/// </summary>
	public static Vector3 savepoint = Vector3.one;
}
