/*
 * Clickable sign that takes its controller from the constructor table under skyemini_controller
 * and keeps mBeingTouched true while pressed. The waiting state reads that flag, while mTarget and
 * mIsBoulder steer and check the carry.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.injector;

public class SkyeMini_Sign : PawPatrol_ClickableObject
{
	private SkyeMini_Controller mSkyeMiniController;
	public GameObject mTarget;
	
	public bool mIsBoulder;
	
	public bool mBeingTouched;

	public override void Constructor(Hashtable aObject)
	{
		base.Constructor(aObject);
		
		mSkyeMiniController = aObject["skyemini_controller"] as SkyeMini_Controller;
	}

	private void OnPress(bool isDown)
	{
		if(isDown)
		{
			mBeingTouched = true;
		}
		else
		{
			mBeingTouched = false;
		}
	}
}
