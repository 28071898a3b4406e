/*
 * Runs the level at normal time and sets the lead pup walking when the state is left.
 */
using UnityEngine;

public class GameplayState_SupportPup : GameplayState {

	public delegate void VoidGameplayDelegate();
	public event VoidGameplayDelegate onPlayerDie;
	public event VoidGameplayDelegate onFinish;
	
	public override void Enter () {
		base.Enter ();
		
		// Restored here because the paused state and the pause toggle both set the time scale to
		// 0.
		Time.timeScale = 1.0f ;
	}
	
	public override void Execute(int aStep){
	
		base.Execute(aStep) ;
		mLevel.Execute(aStep);
	}
	
	private void RemoveListeners(){
	}
	
	private void OnPlayerReachTop(){
	}
	
	private void OnPlayerBelowScreen(){
	}
	
	public override void Exit(){
	
		mLeadPup.Command("walk");
	}
	
	public void TogglePauseState(){
	}
}
