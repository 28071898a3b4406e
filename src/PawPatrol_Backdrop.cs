/*
 * Forwards presses on the backdrop to the input manager; a press-down also asks the gameplay
 * controller for a jump.
 */
using UnityEngine;

public class PawPatrol_Backdrop : PawPatrol_ClickableObject
{
	void OnPress(bool isDown)
	{
		if (isDown)
		{
			PawPatrol_InputManager.TouchStarted();
			// mGameplayController is filled only by Constructor, so before that a press still
			// counts as a touch but makes no jump.
			if (mGameplayController)
			{
				mGameplayController.JumpTouch();
			}
		}
		else
		{
			
			PawPatrol_InputManager.TouchEnded();
		}
	}
}
