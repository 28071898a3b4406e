/*
 * An eagle obstacle moved by Execute steps. Once a Player-tagged collider enters the start
 * trigger, it moves its parent left on each step. Landing on it or running into it removes its
 * collider and plays sounds. It also holds the gameplay controller in a watching state and
 * switches the eagle to a scripted hit path.
 */
using UnityEngine;

public class PawPatrol_Eagle : PawPatrol_GroundObject 
{
	public Collider mCollider;
	public Animation mAnimation;
	public SimpleTrigger mStartTrigger;
	
	bool mHit = false;
	int mHitFrameCount = 0;
	bool mActive = false;

	void Start()
	{
		mStartTrigger.onTriggerEnter += StartEagle;
	}
	
	public override void Execute( int aStep ) 
	{
		base.Execute (aStep);
		// Hit can set mHit before activation, but no motion happens until mActive is true.
		if ( !mActive )
			return;

		// Hit path by step count: steps 1 to 19 shift the parent +0.07 x and -0.05 z, steps 20 to
		// 39 hold still apart from the cross-fade at 38, and from step 40 on it shifts -0.06 x and
		// +0.1 y.
		if ( mHit )
		{
			mHitFrameCount++;
			if ( mHitFrameCount < 20 )
				transform.parent.position = new Vector3( transform.parent.position.x + 0.07f, transform.parent.position.y, transform.parent.position.z - 0.05f );
			if ( mHitFrameCount == 38 )
				mAnimation.CrossFade("FlyingUp");
			else if ( mHitFrameCount >= 40 )
				transform.parent.position = new Vector3( transform.parent.position.x - 0.06f, transform.parent.position.y + 0.1f, transform.parent.position.z );
		}
		else
		{
			// When not hit, the parent drifts 0.03 left per step.
			transform.parent.position = new Vector3( transform.parent.position.x - 0.03f, transform.parent.position.y, transform.parent.position.z );
		}

	}

	public override void LandedOn( Level aLevel ) 
	{
		Hit();
	}

	public override void RunOn( Level aLevel ) 
	{
		Hit();
	}

	private void StartEagle( Collider aCollider, SimpleTrigger s )
	{
		if ( aCollider.tag == "Player" )
			mActive = true;
	}

	private void Hit()
	{
		Destroy ( mCollider );
		mHit = true;
		mSoundFXPlayer.PlaySoundFX("eagle", true, false );
		mSoundFXPlayer.PlaySoundFXOneShot("eagle_scream",0.5f);
		mSoundFXPlayer.PlaySoundFXOneShot("eagle_flap",0.5f);
		mGameplayController.EnterWatchingAnimationState( 120 );

		mAnimation.CrossFade("Hit");
	}
}
