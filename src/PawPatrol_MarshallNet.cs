/*
 * A clickable achievement that plays two sounds, Marshall's Run_Into_Net clip and the net
 * animation, then enters the watching state with 100.
 */
using UnityEngine;

public class PawPatrol_MarshallNet : PawPatrol_ClickableAchievement 
{
	public Animation mMarshallAnim;
	public Animation mNetAnim;

	protected 
	override void DoAnimation()
	{
		mSoundFXPlayer.PlaySoundFX("marshall_achieve", true, false );
		mSoundFXPlayer.PlaySoundFX("marshall_net", true, false );
		mMarshallAnim.Play("Run_Into_Net");
		mNetAnim.Play();
		mGameplayController.EnterWatchingAnimationState( 100 );
	}
}
