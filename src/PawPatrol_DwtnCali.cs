/*
 * When the achievement is claimed, this plays a sound, a jump-up clip and a train Animator state,
 * and holds gameplay in an 85-step watching state.
 */
using UnityEngine;

public class PawPatrol_DwtnCali : PawPatrol_ClickableAchievement
{
	public Animation mCaliAnimation;
	public Animator mTrainAnimation;

	protected override void DoAnimation()
	{
		mSoundFXPlayer.PlaySoundFX("cali", true, false);
		mCaliAnimation.Play("Train_JumpUp");
		mTrainAnimation.Play("Train");
		
		mGameplayController.EnterWatchingAnimationState(85);
	}
}
