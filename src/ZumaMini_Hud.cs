/*
 * Shows the found count by enabling only the countdown sprite whose index equals it. SetCount(2)
 * shows index 2, and a count past the array hides them all.
 */
using UnityEngine;

public class ZumaMini_Hud : MonoBehaviour 
{
	public UISprite[] mCountdownNumbers;
	public UISprite[] mItemSprites;

	void Start() {
		SetCount(0);
	}

	public void SetCount(int aCount)
	{
		for (int i = 0; i < mCountdownNumbers.Length; i++)
		{
			mCountdownNumbers[i].enabled = aCount == i;
		}
	}

    public void FoundItem(ZumaMini_Object.ZumaMini_ObjectType aObjectType)
    {
    }
}
