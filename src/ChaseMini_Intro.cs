using UnityEngine;

/// <summary>
/// Plays the "intro" voice clip. When the audio queue reports it is done, collisions between the
/// character and obstacle layers are turned back on.
/// </summary>
public class ChaseMini_Intro : ChaseMini_State
{
	
	public override void Enter()
	{
		base.Enter();
		
		mSoundFX.signalAudioQueueComplete.AddListener(SoundsComplete);
		mSoundFX.PlaySoundFX("intro", true, false);
	}
	
	public void SoundsComplete()
	{
		Physics.IgnoreLayerCollision(PawPatrol_Layers.CHARACTER_LAYER, PawPatrol_Layers.OBSTACLES_LAYER,false);
	}
	
	public override void Exit()
	{
	
	}
}
