/*
 * Freezes play by setting Time.timeScale to 0 and pausing sound effects. Exit resumes sound but
 * leaves the time scale for the next state to set.
 */
using UnityEngine;

public class GameplayState_PausedGameplay : GameplayState {

	public delegate void VoidGameplayDelegate();
	public event VoidGameplayDelegate onPlayerDie;
	public event VoidGameplayDelegate onFinish;
	
	public override void Enter () {
		base.Enter();
		Time.timeScale = 0.0f ;
		mSoundFX.Pause();	
	}
	
	public override void Execute(int aStep){
		
	}
	
	public override void Exit(){	
		mSoundFX.Resume();
	}
	
	public void TogglePauseState(){
	}

}
