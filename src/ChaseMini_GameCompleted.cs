/*
 * Plays the win animations, two sound clips and particles on entry. Execute turns the lead pup's
 * mesh toward yaw 90 and idles the pup at step 52. When the audio queue finishes, collisions come
 * back on, the screen transitions out, and the level switches to "LevelComplete".
 */
using UnityEngine;

public class ChaseMini_GameCompleted : ChaseMini_State
{
	
	public override void Enter()
	{
		mCali.Animate("Idle",0);
		mLeadPup.Animate("Activate_Switch", 0);
		// Subscribed before the clips are queued, so the completion of this queue is heard.
		mSoundFX.signalAudioQueueComplete.AddListener(SoundsComplete);
				
		mSoundFX.PlaySoundFX("complete", false, true);
		mSoundFX.PlaySoundFX("complete_ryder", true, false);
		
		mChaseMiniController.mCompleteParticles.Play();
	}

	

	public override void Execute(int aStep)
	{
		mLeadPup.mMesh.transform.rotation = Quaternion.Lerp(mLeadPup.mMesh.transform.rotation, Quaternion.Euler(0, 90, 0), Time.deltaTime * 5);

		if (aStep == 52)
		{
			mLeadPup.Animate("Idle",0);
		
		}
	}
	
	public void SoundsComplete()
	{
				
		// Turn on collisions
		Physics.IgnoreLayerCollision(PawPatrol_Layers.CHARACTER_LAYER, PawPatrol_Layers.OBSTACLES_LAYER,false);
		
		mTransition.signalTransitionComplete.AddListener(transitionComplete);		
		mTransition.TransitionOut();	
	}
	
	/// <summary>
	/// Switches level on any transition completion; the in/out flag is not checked.
	/// </summary>
	void transitionComplete(bool aTransitionIn)
	{
		PawPatrol_Globals.SwitchLevel("LevelComplete");
			
	}
}
