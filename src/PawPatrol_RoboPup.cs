/*
 * A clickable achievement that raises the robot pup and snow mound through Animator bools, enters
 * the watching state with 150, and barks 2.7 seconds later.
 */
using UnityEngine;
using System.Collections;

public class PawPatrol_RoboPup : PawPatrol_ClickableAchievement 
{
	public Animator mRoboPupAnimator;
	public Animator snowMoundAnimator;

	protected 
	override void DoAnimation()
	{
		mSoundFXPlayer.PlaySoundFX( "robodog", true, false );
		// The clip is loaded here, before PupBark plays it by the same name after its wait.
		mSoundFXPlayer.LoadAudioClip("robopup_bark", "audio/fx/misc/robot_pup", 0.5f );
		mRoboPupAnimator.SetBool("RiseUp", true);
		snowMoundAnimator.SetBool("SnowMound_Anim", true);

		mGameplayController.EnterWatchingAnimationState( 150 );
		StartCoroutine( "PupBark" );
	}

	IEnumerator PupBark()
	{
		// WaitForSeconds uses scaled time, so a pause delays the bark.
		yield return new WaitForSeconds( 2.7f );
		mSoundFXPlayer.PlaySoundFXOneShot("robopup_bark", 1f);
	}

}
