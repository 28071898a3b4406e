using UnityEngine;

/// <summary>
/// In-air state: tracks rise then fall, tilts the pup by vertical speed, and lands when falling
/// stops.
/// </summary>
public class PupState_GlideState : PupState
{
	private bool mHasSeenKeyUp = false;
	private int zeroVelocityFrames = 0;
	protected bool mFalling = false;
	protected float mJumpForce;
	private float maxXVelocity = 0;
	
	public override void Enter()
	{
		mPup = (LeadPup)mPuppet;
		
		base.Enter();
		
		mHasSeenKeyUp = false;
		maxXVelocity = 0;
		mJumpForce = mPup.mJumpForce;
		
		if(mFalling && mPup.state == LeadPup.LeadPupStateType.Gliding)
		{
			// THIS FIXES THE BUG WHERE ZUMA MAY UNLOAD AND APPEAR IN TEH MIDDLE OF THE LEVEL WITH NO V-VELOCITY
			CalcAndSetRotation();
		}
	}
	
	public override void Exit()
	{
		base.Exit();
		mFalling = false;
		if(mPup.mDoubleJumpParticle != null)
		{
			mPup.mDoubleJumpParticle.Stop();
		}
	}
	
	public override void Execute (int aStep)
	{
	// A double jump needs the space key released at least once during this glide.
	if (!Input.GetKey (KeyCode.Space)) {
			mHasSeenKeyUp = true;

		} 

		DoWalkForce();

		CalcAndSetRotation();
	
		if(mFalling) 
		{
			// If we're falling, then check if we're done falling and that we've landed
			if (mPup.rigidbody.velocity.y > -0.1f)
			{
				StateComplete();
				mPuppet.Command("resetState");
				// Landing resets speed to the maximum forward speed and clears vertical speed.
				mPup.rigidbody.velocity = new Vector3(mPup.mMaxXVelocity, 0f, mPup.rigidbody.velocity.z);
				mPup.setZRotation(0f);
				DoLand();
			}
			else
			{
				// Don't slow falling until a certain point
				if (mPup.rigidbody.velocity.y > -3.5f)
					mPup.rigidbody.AddForce(new Vector3(0f,-10, 0), ForceMode.Acceleration);
			}
			
		}
		
		// NOT FALLING
		else if(!mFalling) 
		{
			// Check for when we're done moving up
			if (mPup.rigidbody.velocity.y < 0.1f)
			{
				mFalling = true;

			}
		}
		
		if(mPup.rigidbody.velocity.x > maxXVelocity)
		{
			maxXVelocity = mPup.rigidbody.velocity.x;
		}
	}

	public virtual void DoWalkForce()
	{
		mPup.applyWalkForce(1f);
	}

	public virtual void DoLand()
	{
		mPup.Command("land");
	}

	protected void CalcAndSetRotation()
	{
		// Rotate Zuma pointy upwards when he's going up, forwards when he's coming down
		float yVel = mPup.rigidbody.velocity.y + 3.7f;
		float angleT = yVel / 7.5f;
		float angle =  Mathf.Lerp(mGameplayController.mLevel.mMaxJumpRotation,0,angleT);
	
		mPup.setZRotation(angle);
	}

	public override void Command(string aCommand)
	{
		// Requires the key release seen during this glide and an unused double jump.
		if (mHasSeenKeyUp && mPup.mCanDoubleJump && aCommand == "jump")
		{
			StateComplete();
			mPuppet.Command("resetState");
			mPup.Command("doublejump");
		}
	}
	
	public void SetFalling(bool aFalling)
	{
		mFalling = aFalling;
	}
}
