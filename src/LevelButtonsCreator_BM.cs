using UnityEngine;

public class LevelButtonsCreator_BM : MonoBehaviour
{
	/// <summary>
	/// The level buttons' pictures; level n uses _sprits[n-1].
	/// </summary>
	public Sprite[] _sprits;
}
