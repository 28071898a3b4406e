/*
 * End-of-game state. Enter queues the completion sounds, plays the particles and idle animation,
 * and Execute spins the helicopter 2 degrees of yaw per step. When the sound queue reports
 * completion, collisions between the character and obstacle layers are turned back on and an
 * out-wipe starts. When that wipe completes, the game switches to the LevelComplete level.
 */
using UnityEngine;
using strange.extensions.injector;
using PawPatrolEnums;

public class SkyeMini_GameCompleted : SkyeMini_State
{
	public override void Enter ()
	{
		mSoundFX.signalAudioQueueComplete.AddListener(SoundsComplete);

		mSoundFX.PlaySoundFX("complete", false, true);
		mSoundFX.PlaySoundFX("complete_2", false, true);
		mSoundFX.PlaySoundFX("complete_ryder", true, false);

		mSkyeMiniController.mCompleteParticles.Play();

		mHelicopter.PlayAnimation("Idle",2f);
	}
	
	public override void Execute (int aStep)
	{
		mHelicopter.transform.rotation = Quaternion.Euler(mHelicopter.transform.eulerAngles.x, mHelicopter.transform.eulerAngles.y + 2f, mHelicopter.transform.eulerAngles.z);
	}

	public void SoundsComplete()
	{
		Physics.IgnoreLayerCollision(PawPatrol_Layers.CHARACTER_LAYER, PawPatrol_Layers.OBSTACLES_LAYER, false);
		mTransition.signalTransitionComplete.AddListener(transitionComplete);
		mTransition.TransitionOut();
	}
	
	private void transitionComplete(bool aTransitionIn)
	{
		PawPatrol_Globals.SwitchLevel("LevelComplete");
	}
}
