using UnityEngine;

public class MarshallMini_ScreenWipeIn : MarshallMini_State 
{
	public override void Enter()
	{
		base.Enter();

		mLeadPup.Animate("Idle", 0.0f);

		// The listener is removed in Exit, so a later inward transition does not advance a segment.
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
		if(aTransitionIn)
		{
			mMarshallMiniController.SegmentComplete();
		}
	}
}
