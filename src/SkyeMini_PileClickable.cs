/*
 * Calls the controller's PileClicked on press down only and ignores releases.
 */
using UnityEngine;
using strange.extensions.injector;

public class SkyeMini_PileClickable : PawPatrol_ClickableObject
{
 	public SkyeMini_Controller mSkyeMiniController;

	private void OnPress(bool isDown)
	{
		if(isDown)
		{
			mSkyeMiniController.PileClicked();
		}
	}
}
