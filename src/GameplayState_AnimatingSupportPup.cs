/*
 * Runs the level at normal time while the active impasse animates its support pup, returns to play
 * when the impasse allows, and sets the pup walking on exit.
 */
using UnityEngine;

public class GameplayState_AnimatingSupportPup : GameplayState {

	public delegate void VoidGameplayDelegate();
	

	
	/////////////////////
	// Members
	/////////////////////
	
	private PawPatrol_Impasse mImpasse ;
	
	
	/////////////////////
	// Methods
	/////////////////////
	
	public override void Enter () {
		base.Enter ();
		Time.timeScale = 1.0f;
		
		// Read on each entry, so the controller's mActiveImpasse must be set before this state is
		// entered.
		mImpasse = mGameplayController.mActiveImpasse ;
		
		mImpasse.SupportPupButtonPressed();
	}
	
	public override void Execute (int aStep) {
		base.Execute(aStep);
		mLevel.Execute(aStep);

		mImpasse.AnimatingExecute(aStep);
		
		if(mImpasse.ShouldResumeGameplay()){
			mGameplayController.EnterGameplayState();	
		}
		
	}
	
	public override void Exit(){
		mLeadPup.Command("walk");
	}
	
	public void TogglePauseState () {
	}
}
