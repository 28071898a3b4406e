/*
 * Forwards a press-down to its linked impasse, ignoring releases and an unset impasse.
 */
using UnityEngine;

public class PawPatrol_ImpasseHotSpot : PawPatrol_ClickableObject
{
    public PawPatrol_Impasse mImpasse;
	 
	private void OnPress(bool aIsDown)
	{
		if(aIsDown) {
			if(mImpasse != null) {
				mImpasse.HotSpotClicked();
			}
		}
	}	
}
