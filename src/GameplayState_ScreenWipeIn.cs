/*
 * Plays the transition in and pauses the dust trail. When the transition reports a finished
 * wipe-in, it asks the controller for the tutorial, or the countdown when the tutorial is off.
 */
using UnityEngine;

public class GameplayState_ScreenWipeIn : GameplayState {

	public override void Enter () {
		base.Enter ();
		
		mTransition.signalTransitionComplete.AddListener(ScreenWipeComplete);
		mTransition.TransitionIn();
		mLeadPup.mDustParticle.Pause();
	}
	
	public override void Execute(int aStep){
	
		base.Execute(aStep) ;
	}
	
	public override void Exit(){
		// Unhooking on exit stops later transitions from calling ScreenWipeComplete again.
		mTransition.signalTransitionComplete.RemoveListener(ScreenWipeComplete);
	}
	
	private void ScreenWipeComplete(bool aTransitionIn){
		if(aTransitionIn)
			mGameplayController.EnterTutorialState();
	}
}
