/*
 * A second jump made from a glide: it reuses the glide logic, spends the double-jump allowance,
 * resets vertical speed and applies the double-jump force on its first step, then hands over to a
 * plain glide once the animation frame count is reached.
 */
using UnityEngine;

public class PupState_DoubleJumpState : PupState_GlideState
{
	public override void Enter()
	{
		mPup = (LeadPup)mPuppet;
		// Cleared before base.Enter so this jump cannot be chained into another double jump.
		mPup.mCanDoubleJump = false;
		
		base.Enter();
		
		// base.Enter sets mJumpForce to the normal jump force, so the double-jump value has to be
		// written after it.
		mJumpForce = mPup.mDoubleJumpForce;
		mFalling = false;

		if(mPup.mDoubleJumpParticle != null)
		{
			Debug.Log("strarticles");
			mPup.mDoubleJumpParticle.Play();
		}
	}
	
	public override void Exit()
	{
	}
	
	public override void Execute (int aStep)
	{
		// The glide's Execute still runs every step, applying walk force and rotation and watching
		// for the rise to end.
		base.Execute (aStep);
		
		if (aStep == 0)
		{
			// Zeroing vertical speed first makes the jump height the same whether the pup was
			// rising or falling.
			mPup.rigidbody.velocity = new Vector3(mPup.rigidbody.velocity.x, 0, mPup.rigidbody.velocity.z);
			mPup.rigidbody.AddForce(new Vector3(0,mPup.mDoubleJumpForce,0));
			mFalling = false;
			if(mGameplayController.GetGameplayStateType() == PawPatrol_GameplayController.GameplayStateType.Tutorial) {
				mGameplayController.TutorialDoubleJump();
			}
		} 
		else if (aStep >= mPup.mDoubleJumpAnimationFrameCount)
		{
			StateComplete();
			mPuppet.Command("resetState");
			mPuppet.Command("glide");
		}
	}
	
	public override void Command(string aCommand)
	{
		// Current state handles commands
	}
}
