/*
 * Ends the level. On entry the pup celebrates and the particles and completion voice lines start;
 * once the sound queue reports completion, the level transitions out to LevelComplete. While it
 * waits, each step damps the pup's velocity and turns it toward 90 degrees.
 */
using UnityEngine;


/// <summary>
/// RockyMini_GameCompleted is the state when all objects fo a level are complete, npc is up at other end of level
/// </summary>
public class RockyMini_GameCompleted : RockyMini_State 
{
	
	public RockyMini_GameCompleted() { }
	
	public override void Enter() 
	{

		mSoundFXPlayer.signalAudioQueueComplete.AddListener(SoundsComplete);	
		
		mLeadPup.Animate("Select_Selected", 0f);
		mRockyMiniController.mCompleteParticles.Play();
		
		mSoundFXPlayer.PlaySoundFX("complete_1", false, true);
		mSoundFXPlayer.PlaySoundFX("complete_2", true, false);
		mSoundFXPlayer.PlaySoundFX("complete_ryder", true, false);
	}
	
	public override void Execute(int aStep) 
	{

		
		// Velocity shrinks by a factor of 0.9 each step, so a speed of 10 becomes 9, then 8.1,
		// decaying toward zero.
		mLeadPup.rigidbody.velocity *= 0.9f;
		
			mLeadPup.transform.rotation = Quaternion.Lerp(mLeadPup.transform.rotation, Quaternion.Euler(0, 90, 0), Time.deltaTime*10f);
	}
	
	public void SoundsComplete()
	{
		// Restores the character and obstacle collision that the controller disabled in OnStart.
		Physics.IgnoreLayerCollision(PawPatrol_Layers.CHARACTER_LAYER, PawPatrol_Layers.OBSTACLES_LAYER, false);
		mTransition.signalTransitionComplete.AddListener(transitionComplete);
		mTransition.TransitionOut();	
	}

	private void transitionComplete(bool aTransitionIn)
	{
		PawPatrol_Globals.SwitchLevel("LevelComplete");
	}
}
