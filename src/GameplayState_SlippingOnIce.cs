/*
 * While the lead pup slips on ice, the level keeps running at normal time with music lowered to
 * 0.1. Exit sets the pup walking and the volume to 0.5.
 */
using UnityEngine;

public class GameplayState_SlippingOnIce : GameplayState {

	public delegate void VoidGameplayDelegate();
	public event VoidGameplayDelegate onPlayerDie;
	public event VoidGameplayDelegate onFinish;
	
	public override void Enter () {
		base.Enter ();
		
		Time.timeScale = 1.0f ;
		
		mLeadPup.Command("slip_on_ice");
		
		mLevel.mMusic.SetVolume(0.1f);
	}
	
	public override void Execute(int aStep){
	
		base.Execute(aStep) ;
		mLevel.Execute(aStep);
	}
	
	private void RemoveListeners(){
	}
	
	public override void Exit(){
	
		mLeadPup.Command("walk");
		
		mLevel.mMusic.SetVolume(0.5f);
	}
	
	public void TogglePauseState(){
	}
}
