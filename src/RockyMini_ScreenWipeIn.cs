using UnityEngine;

/// <summary>
/// RockyMini_ScreenWipeIn is the state that handles the transition into a level
/// </summary>
public class RockyMini_ScreenWipeIn : RockyMini_State  
{
	
	public RockyMini_ScreenWipeIn() { }
	
	public override void Enter() 
	{
	
		base.Enter();
		
		// The listener is added each time Enter runs and removed in Exit.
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

	/// <summary>
	/// Only the end of a transition in leads to waiting; the end of a transition out is ignored
	/// here.
	/// </summary>
	private void ScreenWipeComplete(bool aTransitionIn)
	{
		if ( aTransitionIn )
		{
			mRockyMiniController.EnterWaiting();
		}
	}

}
