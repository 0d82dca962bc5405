/*
 * Drives one level button on a slider. After a 0.5 s delay, each LateUpdate scales it up and
 * writes its level number to LevelSelection_BikeMaster.SelectedLevel while it lies within rounded
 * distance 3 of objToCheck; otherwise it scales back. The button is dimmed when isLock is 1.
 */
using UnityEngine;

public class LevelSObject : MonoBehaviour {

	public Transform objToCheck, selected;
	public TextMesh lvlNumber;
	public SpriteRenderer skin;
	public SliderControllerNew sliderControlerRef;
	public LevelButtonsCreator_BM levelsBtnCreatorRef;
	public int isLock;
	// Use this for initialization

	Vector3 orgPos;
	void Start () {
		orgPos = transform.localPosition;
		Invoke("ActiveChecking",0.5f);

		UpdateSprite ();

		unlockedColor=skin.color;unlockedColor.a=1;
		lockedColor=skin.color;lockedColor.a=0.3f;
	}
	public void UpdateSprite()
	{
		skin.sprite=levelsBtnCreatorRef._sprits[int.Parse(lvlNumber.text)-1];
	}
	bool canCheck;
	void ActiveChecking () 
	{
		canCheck = true;

	}
	Color unlockedColor, lockedColor;

	void LateUpdate () 
	{
			if(!canCheck)
				return;
			if(checkFocusedBtn()<4)
			{
				iTween.ScaleTo(gameObject,iTween.Hash("Scale",Vector3.one*1.5f,"time",0.5));

				LevelSelection_BikeMaster.SelectedLevel=int.Parse(lvlNumber.text);

			}
			else
			{
				iTween.ScaleTo(gameObject,iTween.Hash("Scale",Vector3.one,"time",0.5));
			}

		if(isLock==1)
		{
			skin.color=lockedColor;
		}
		else
		{
			skin.color=unlockedColor;
		}
	}
	int checkFocusedBtn()
	{

		// Rounded world distance: 3.4 gives 3 and counts as focused, while 3.6 gives 4 and does
		// not.
		return Mathf.RoundToInt(Vector3.Distance(transform.position,objToCheck.position));
	}
}
