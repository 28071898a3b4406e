using UnityEngine;

public class RubbleMini_ScreenWipeIn : RubbleMini_State
{
	public RubbleMini_ScreenWipeIn()
	{
	}
	
	public override void Enter()
	{
		base.Enter();
		
		// The listener is added on every Enter and never removed here, so re-entering this state
		// adds another handler.
		mTransition.signalTransitionComplete.AddListener(ScreenWipeComplete);
		mTransition.TransitionIn();
	}
	
	public override void Execute(int aStep)
	{
		base.Execute(aStep);
	}
	
	public override void Exit()
	{
	}
	
	private void ScreenWipeComplete(bool aTransitionIn)
	{
		// Only the wipe-in completion starts play; wipe-out signals are ignored.
		if (aTransitionIn == true)
		{
			mRubbleMiniController.EnterMovingEmpty();
		}
	}
}
