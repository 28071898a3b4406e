using UnityEngine;

/// <summary>
/// Walking state: pushes the pup forward every step and ends in "hit_wall" when it stalls or gets
/// near an obstacle.
/// </summary>
public class PupState_AutoWalkState : PupState
{
	private int mFramesWithoutMoving = 0;
	
	private float mLastXPosition;

	private AudioSource mWalkAudioSource;

	public override void Enter()
	{
		// The cast fails if the puppet is not a LeadPup, so this state only suits the lead pup.
		mPup = (LeadPup)mPuppet;
		mFramesWithoutMoving = 0;
		mPup.mCanDoubleJump = true;
		mPup.setZRotation(0f);

		base.Enter();

		mPup.mDustParticle.Play();
		// The looping walk sound is kept so Exit can stop it; entering in water picks "swim"
		// instead of "run".
		mWalkAudioSource = mSoundFXPlayer.PlaySoundFXOneShot(mPup.mInWater ? "swim" : "run", 0.5f);
		if (mWalkAudioSource)
		{
			mWalkAudioSource.loop = true;
		}
	}

	public override void Execute (int aStep)
	{
		base.Execute (aStep);
		
		mPup.applyWalkForce(1.0f);

		// Positive when the pup moved left since last step; only the absolute value is used below.
		float distanceMoved = mLastXPosition - mPup.transform.position.x;
		
		// Check if Zuma is not moving
		if (Mathf.Abs(distanceMoved) < 0.0001f)
		{
			mFramesWithoutMoving++;
			
			// A single still step is tolerated; two in a row count as hitting a wall.
			if (mFramesWithoutMoving > 1)
			{
				StateComplete();
				// resetState is sent before hit_wall so the new state starts from a clean state.
				mPuppet.Command("resetState");
				mPuppet.Command("hit_wall");
			}
		}
		else
		{
			mFramesWithoutMoving = 0;
			
			// Check if Zuma is about to run into an Obstacle
			Vector3 rayHeightAdjustment = new Vector3(0f, 0.5f, 0f);
			RaycastHit hit;
			// Ray starts 0.5 above the pup's origin and only sees the obstacles layer, so ground
			// and scenery never stop the walk.
			bool hitObstacle = Physics.Raycast(mPup.transform.position + rayHeightAdjustment, Vector3.right, out hit, Mathf.Infinity, 1 << PawPatrol_Layers.OBSTACLES_LAYER);
			Debug.DrawRay(mPup.transform.position + rayHeightAdjustment, Vector3.right);
			if (hitObstacle)
			{
				float distance = hit.distance;
				
				Obstacle obstacle = hit.collider.gameObject.GetComponent<Obstacle>();
				// A collider on the layer without an Obstacle stops the pup at the pup's own threshold.
				if (distance < (obstacle != null ? obstacle.mDistThreshold : mPup.GetDistThreshold()))
				{
					// Notify level obstacle collided with pup
					if (obstacle != null)
						obstacle.StoppedPup ();
					
					StateComplete();
					mPuppet.Command ("resetState");
					mPuppet.Command ("hit_wall");
				}
			}
		}
		
		// Stored every step so the next step compares against this position.
		mLastXPosition = mPup.transform.position.x;
	}
	
	public override void Exit()
	{
		mPup.mDustParticle.Stop();
		if (mWalkAudioSource)
		{
			mWalkAudioSource.loop = false;
			mWalkAudioSource.Stop();
		}
	}
	
	public override void Command(string aCommand)
	{
		if (aCommand == "stop")
		{
			StateComplete();
			mPup.Command("idle");
		}
		
		if (aCommand == "jump")
		{
			StateComplete();
			mPup.Command("jump");
		}
	
		// Keep resetting the zRotation, so Zuma's not going all hefty.
		mPup.transform.rotation = Quaternion.Lerp(mPup.transform.rotation, Quaternion.identity ,Time.deltaTime * 2.8f );
		// Runs for every command, not only stop and jump.
		mPup.rigidbody.AddForce(new Vector3(mPup.mWalkForce,0,0));
	}	
}
