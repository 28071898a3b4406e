/*
 * Runs the screen wipe-in transition and, when the transition reports that an inward wipe has
 * finished, sends the controller into the empty-moving state.
 */
using UnityEngine;

public class RubbleMini_ScreenWipeIn : RubbleMini_State
{
	public RubbleMini_ScreenWipeIn()
	{
	}
	
	public override void Enter()
	{
		base.Enter();
		
		// The listener is added on every Enter and removed in Exit.
		mTransition.signalTransitionComplete.AddListener(ScreenWipeComplete);
		mTransition.TransitionIn();
	}
	
	public override void Execute(int aStep)
	{
		base.Execute(aStep);
	}
	
	public override void Exit()
	{
		mTransition.signalTransitionComplete.RemoveListener(ScreenWipeComplete);
	}
	
	private void ScreenWipeComplete(bool aTransitionIn)
	{
		// The end of an outward wipe is ignored.
		if (aTransitionIn == true)
		{
			mRubbleMiniController.EnterMovingEmpty();
		}
	}
}
