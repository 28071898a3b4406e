using UnityEngine;
using strange.extensions.injector;

/// <summary>
/// Starts the in-wipe on entry and enters the moving-empty state once an in-wipe reports
/// completion. Exit removes the listener so later wipes don't call back into this state.
/// </summary>
public class SkyeMini_ScreenWipeIn : SkyeMini_State
{
	public override void Enter ()
	{
		base.Enter ();
		
		mTransition.signalTransitionComplete.AddListener(ScreenWipeComplete);
		
		mTransition.TransitionIn();
	}
	public override void Execute (int aStep)
	{
		base.Execute(aStep);
	}

	public override void Exit ()
	{
		mTransition.signalTransitionComplete.RemoveListener(ScreenWipeComplete);
	}

	private void ScreenWipeComplete(bool aTransitionIn)
	{
		if(aTransitionIn)
		{
			mSkyeMiniController.EnterMovingEmpty();
		}
	}
}
