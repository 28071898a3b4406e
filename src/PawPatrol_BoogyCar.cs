/*
 * When the achievement is claimed, this plays two sound effects, puts gameplay into a 360-step
 * watching state, then starts the car's own animation and audio.
 */
using UnityEngine;

public class PawPatrol_BoogyCar : PawPatrol_ClickableAchievement 
{
	public Animation anim;
	public AudioSource audio;
	private AudioSource mBGMusicAudioSource;
	
	protected override void DoAnimation() 
	{
		mSoundFXPlayer.PlaySoundFX("boogy", true, false);
		mSoundFXPlayer.PlaySoundFXOneShot("cattle_door", 0.5f);

		mGameplayController.EnterWatchingAnimationState(360);

		// multiply the volume by the game's bg music volume
		audio.volume *= PawPatrol_Settings.BackgroundMusicVolume;

		// The volume is scaled before Play so the clip starts at the adjusted level.
		anim.Play();
		audio.Play(); 
	}
	
}
