/*
 * Passes each press-down on this object to the helicopter's Clicked.
 */
using UnityEngine;

public class SkyeMini_HelicopterClickable : PawPatrol_ClickableObject
{
	public SkyeMiniHelicopter mHelicopter;
	
	void OnPress(bool isDown)
	{
		if (isDown == true)
		{
			mHelicopter.Clicked();
		}
	}
	
}
