/*
 * Final state: plays the completion line and Ryder's line, celebrates with the pup and the end
 * particles, and, once the sound queue reports complete, turns character–obstacle collisions back
 * on and moves to the LevelComplete scene.
 */
using UnityEngine;

public class MarshallMini_GameCompleted : MarshallMini_State 
{
	public override void Enter()
	{
		mSoundFXPlayer.signalAudioQueueComplete.AddListener(SoundsComplete);
		mSoundFXPlayer.PlaySoundFX("complete", true, true);
		mSoundFXPlayer.PlaySoundFX("complete_ryder", true);

		mLeadPup.Animate("Select_Selected", 0.0f);

		mMarshallMiniController.mEndParticles.Play();
	}
	
	public override void Execute(int aStep)
	{
		if(aStep == 180)
		{
		}
	}

	public void SoundsComplete()
	{
		Physics.IgnoreLayerCollision(PawPatrol_Layers.CHARACTER_LAYER, PawPatrol_Layers.OBSTACLES_LAYER, false);
		PawPatrol_Globals.SwitchLevel("LevelComplete");
		mTransition.TransitionOut();
	}
}
