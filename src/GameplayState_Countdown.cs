/*
 * Holds the pre-play countdown with the support button disabled, moves to the playing state at
 * step 5, and starts the lead pup's dust trail on exit.
 */
using UnityEngine;

public class GameplayState_Countdown : GameplayState {
	

	public delegate void VoidGameplayDelegate();
	public event VoidGameplayDelegate onPlayerDie;
	public event VoidGameplayDelegate onFinish;
	
	public override void Enter(){
		base.Enter();
		mHud.mSupportButtonScript.UpdateBadge();
		mHud.DisableSupportButton() ;	
	}
	
	public override void Execute(int aStep){
		
		base.Execute(aStep) ;
		
		if(aStep == 5)
			mGameplayController.EnterGameplayState();
		
	}
	
	public override void Exit(){
		mLeadPup.mDustParticle.Play();
	}
	
}
