/*
 * Drives the lead pup character. It is a Puppet subclass that builds one state object per
 * behaviour, maps command strings to those states, and runs the per-step physics. Build must run
 * after Constructor, because every state receives the gameplay controller that Constructor reads
 * from the hashtable; Build then finishes by commanding IDLE. Each Execute step runs the actions
 * controller, then the feet (which set mTargetZDepth from depth triggers below), then any buff and
 * a falling check. It then eases the body toward mTargetZDepth and yaws the mesh by its depth
 * offset before the base Puppet step. Animate plays clips at speeds taken from
 * LeadPup_AnimationSpeeds.
 */
using System.Collections;
using UnityEngine;

public class LeadPup : Puppet {
	public const KeyCode JUMP_BUTTON = KeyCode.Space;

	/// <summary>
	/// Private here and only read back through GetDistThreshold; LeadPup_Feet keeps its own
	/// separate mDistThreshold.
	/// </summary>
	float mDistThreshold = 2f;

	public ParticleSystem mDustParticle;
	public ParticleSystem mDoubleJumpParticle;

	public GameObject mHeadLocation;

	public float mWalkForce = 30f;
	public float mMaxXVelocity = 5f;
	public float mJumpForce = 275f;
	public float mLandingVelocity = -0.1f;
	public float mDoubleJumpForce = 250f;
	/// <summary>
	/// Percentage of the remaining z gap closed on each manageZDepth call, used as the Lerp factor
	/// mZSpeed * 0.01. For example, 90 moves z from 1 to 0.1 toward a target of 0. Vector3.Lerp
	/// clamps the factor, so 100 or more snaps to the target in one call.
	/// </summary>
	public int mZSpeed = 90;
    /// <summary>
    /// The z the body eases toward. OnAwake seeds it from the spawn position, and LeadPup_Feet
    /// rewrites it each step; the feet set it to 0 when no depth trigger lies below.
    /// </summary>
    public float mTargetZDepth;
	/// <summary>
	/// Execute sends FALL on every step where y velocity is below this value. For example, -0.5
	/// &lt; -0.1, so the command repeats for as long as the drop continues.
	/// </summary>
	public float mFallingVelocity = -0.1f;
	public int mSlideToStopFrameCount = 26;
	/// <summary>
	/// Gates only the extra manageZDepth call in Animate, because Execute eases z every step
	/// regardless. MarkAsSupportPup clears it.
	/// </summary>
	public bool mManageZDepth = true;
	public int mDoubleJumpAnimationFrameCount = 48;

	public LeadPup_Feet mFeet;

	public bool mCanDoubleJump = false;

	public GameObject mMesh;

	public bool mShouldWait = false;

	/// <summary>
	/// Holds at most one buff at a time. AddBuff swaps it and Execute runs it each step.
	/// </summary>
	public Buff mBuff;

	public bool mInWater;
	/// <summary>
	/// Set only by MarkAsSupportPup. When true, applyWalkForce pushes whatever the gameplay state
	/// is.
	/// </summary>
	private bool isSupportPup;

	/// <summary>
	/// Coarse type passed to each state object as stateType. Several states share one value:
	/// hit-wall, slide-to-stop, backpedal and dazed all pass Dazed, and shake passes Slipping, so a
	/// value does not identify a single state object.
	/// </summary>
	public enum LeadPupStateType
	{
		Idle = 0,
		IdleNoOverride,
		AutoWalk,
		Dazed,
		Jumping,
		Gliding,
		WaitingForAction,
		WaitingForJump,
		Landing,
		ScriptedGliding,
		ScriptedJump,
		ScriptedLand,
		Slipping,
		Shake,
	};

	/// <summary>
	/// Reported by GetState. It is written only by the IDLE, IDLE_NO_OVERRIDE, WALK, allowed JUMP,
	/// LAND and FALL commands; every other command leaves the previous value in place.
	/// </summary>
	public LeadPupStateType state;

	public LeadPup_AnimationSpeeds mAnimationSpeeds;
	public ParticleSystem mSpeedParticles;

	protected PawPatrol_SoundFXPlayer mSoundFXPlayer;

	protected ActionsController mActionsController;

	public Animation mPuppetAnimatable;

	protected PupState_AutoWalkState mAutoWalkState;
	protected PupState_JumpState mJumpState;
	protected PupState_DoubleJumpState mDoubleJumpState;
	protected PupState_ScriptedJumpState mScriptedJumpState;
	protected PupState_GlideState mGlideState;
	protected PupState_ScriptedGlideState mScriptedGlideState;
	protected PupState_IdleNoOverrideState mIdleNoOverrideState;
	protected PupState_ScriptedLandState mScriptedLandState;
	protected PupState_DazedState mDazedState;
	protected PupState_WaitingForJumpState mWaitingForJumpState;
	protected PupState_LandState mLandState;
	protected PupState_ForwardJumpState mForwardJumpState;
	protected PupState_SlideToStopState mSlideToStopState;
	protected PupState_WaitingForActionState mWaitingForActionState;
	protected PupState_HitWallState mHitWallState;
	protected PupState_SlipOnIceState mSlipOnIceState;
	protected PupState_ShakeState mShakeState;
	protected PupState_BackpedalForJump mBackpedalForJump;

	protected PawPatrol_GameplayController mGameplayController;

	/// <summary>
	/// Roll applied to the mesh on every manageZDepth call. Only setZRotation changes it.
	/// </summary>
	float mZRotation;

	protected override void OnAwake()
	{
		base.OnAwake();

        // Recording the spawn z as the target makes manageZDepth hold the pup where it was placed
        // until the feet choose a new depth.
        mTargetZDepth = gameObject.transform.position.z;

		mActionsController = ScriptableObject.CreateInstance<ActionsController>();

		// Keeps an Animation assigned in the inspector; otherwise it takes the first one found on
		// this object or its children.
		mPuppetAnimatable = mPuppetAnimatable == null ? GetComponentInChildren<Animation>() : mPuppetAnimatable;
	}

	public override void Constructor(Hashtable aObject)
	{
		base.Constructor(aObject);

		// The feet get the same hashtable, so they share this gameplay controller.
		mFeet.Constructor(aObject);

		// This must be in place before Build, which hands the controller to every state it
		// creates.
		mGameplayController = (PawPatrol_GameplayController)aObject["gameplay_controller"];

		if(mSpeedParticles != null)
		{
			mSpeedParticles.enableEmission = false;
		}
		// Animate plays its skid sound through this player, so Animate needs Constructor to have
		// run first.
		mSoundFXPlayer = (PawPatrol_SoundFXPlayer)aObject["soundFX"];
	}

	/// <summary>
	/// Creates each behaviour state as a ScriptableObject and configures it through a hashtable.
	/// The keys are trim, cross-fade time, looping, reported type, clip name, overridability,
	/// controller and owner. Call this after Constructor, because mGameplayController is captured
	/// at this point.
	/// </summary>
	public void Build()
	{
		mIdleState						= ScriptableObject.CreateInstance<PupState_IdleState>();
		mIdleState.Constructor(			new Hashtable() 
							{ 
								{"trim", 0},
								{"crossFadeTime", 0.1f},
								{"looping",	true},
								{"stateType", LeadPupStateType.Idle},
								{"stateAnimationName","Idle"},
								{"overridable", true},
								{"gameplay_controller", mGameplayController},
								{"puppet", this}
							} );

		// Uses the same Idle clip as the regular idle state but passes overridable false.
		mIdleNoOverrideState				= ScriptableObject.CreateInstance<PupState_IdleNoOverrideState>();
		mIdleNoOverrideState.Constructor(	new Hashtable() 
											{ 
												{"trim", 0},
												{"crossFadeTime", 0.1f},
												{"looping",	true},
												{"stateType", LeadPupStateType.Idle},
												{"stateAnimationName","Idle"},
												{"overridable", false},
												{"gameplay_controller", mGameplayController},
												{"puppet", this}
											} );

        mGlideState                       = ScriptableObject.CreateInstance<PupState_GlideState>();
        mGlideState.Constructor(          new Hashtable() 
											{ 
												{"trim", 0},
												{"crossFadeTime", 0.0f},
												{"looping",	true},
												{"stateType", LeadPupStateType.Gliding},
												{"stateAnimationName","Glide_Up"},
												{"overridable", false},
												{"gameplay_controller", mGameplayController},
												{"puppet", this}
											} );

		mScriptedLandState					= ScriptableObject.CreateInstance<PupState_ScriptedLandState>();
		mScriptedLandState.Constructor(		new Hashtable() 
											{ 
												{"trim", 0},
												{"crossFadeTime", 0.0f},
												{"looping",	true},
												{"stateType", LeadPupStateType.ScriptedLand},
												{"stateAnimationName","Glide_Up"},
												{"overridable", false},
												{"gameplay_controller", mGameplayController},
												{"puppet", this}
											} );

		mScriptedGlideState					= ScriptableObject.CreateInstance<PupState_ScriptedGlideState>();
		mScriptedGlideState.Constructor(	new Hashtable() 
											{ 
												{"trim", 0},
												{"crossFadeTime", 0.0f},
												{"looping",	true},
												{"stateType", LeadPupStateType.ScriptedGliding},
												{"stateAnimationName","Glide_Up"},
												{"overridable", false},
												{"gameplay_controller", mGameplayController},
												{"puppet", this}
											} );

		mAutoWalkState						= ScriptableObject.CreateInstance<PupState_AutoWalkState>();
		mAutoWalkState.Constructor(			new Hashtable() 
											{ 
												{"trim", 0},
												{"crossFadeTime", 0.0f},
												{"looping",	true},
												{"stateType", LeadPupStateType.AutoWalk},
												{"stateAnimationName","Run"},
												{"overridable", true},
												{"gameplay_controller", mGameplayController},
												{"puppet", this}

											} );

		mJumpState							= ScriptableObject.CreateInstance<PupState_JumpState>();
		mJumpState.Constructor(				new Hashtable() 
											{ 
												{"trim", 0},
												{"crossFadeTime", 0.0f},
												{"looping",	true},
												{"stateType", LeadPupStateType.Jumping},
												{"stateAnimationName","Jump"},
												{"overridable", false},
												{"gameplay_controller", mGameplayController},
												{"puppet", this}
											} );

		mScriptedJumpState					= ScriptableObject.CreateInstance<PupState_ScriptedJumpState>();
		mScriptedJumpState.Constructor(		new Hashtable() 
											{ 
												{"trim", 0},
												{"crossFadeTime", 0.0f},
												{"looping",	true},
												{"stateType", LeadPupStateType.ScriptedJump},
												{"stateAnimationName","Jump"},
												{"overridable", false},
												{"gameplay_controller", mGameplayController},
												{"puppet", this}
											} );

		mLandState							= ScriptableObject.CreateInstance<PupState_LandState>();
		mLandState.Constructor(				new Hashtable() 
											{ 
												{"trim", 0},
												{"crossFadeTime", 0.0f},
												{"looping",	true},
												{"stateType", LeadPupStateType.Landing},
												{"stateAnimationName","Land"},
												{"overridable", false},
												{"gameplay_controller", mGameplayController},
												{"puppet", this}
											} );

		mForwardJumpState					= ScriptableObject.CreateInstance<PupState_ForwardJumpState>();
		mForwardJumpState.Constructor(		new Hashtable() 
											{ 
												{"trim", 0},
												{"crossFadeTime", 0.1f},
												{"looping",	true},
												{"stateType", LeadPupStateType.Jumping},
												{"stateAnimationName","Jump"},
												{"overridable", false},
												{"gameplay_controller", mGameplayController},
												{"puppet", this}
											} );

		// Reports Gliding rather than Jumping and plays the Double_Jump clip.
		mDoubleJumpState					= ScriptableObject.CreateInstance<PupState_DoubleJumpState>();
		mDoubleJumpState.Constructor(		new Hashtable() 
											{ 
												{"trim", 0},
												{"crossFadeTime", 0.0f},
												{"looping",	true},
												{"stateType", LeadPupStateType.Gliding},
												{"stateAnimationName","Double_Jump"},
												{"overridable", false},
												{"gameplay_controller", mGameplayController},
												{"puppet", this}
											} );

		mDazedState							= ScriptableObject.CreateInstance<PupState_DazedState>();
		mDazedState.Constructor(			new Hashtable() 
											{ 
												{"trim", 0},
												{"crossFadeTime", 0.1f},
												{"looping",	true},
												{"stateType", LeadPupStateType.Dazed},
												{"stateAnimationName","Idle"},
												{"overridable", false},
												{"gameplay_controller", mGameplayController},
												{"puppet", this}
											} );


		mHitWallState						= ScriptableObject.CreateInstance<PupState_HitWallState>();
		mHitWallState.Constructor(			new Hashtable() 
											{ 
												{"trim", 0},
												{"crossFadeTime", 0.0f},
												{"looping",	true},
												{"stateType", LeadPupStateType.Dazed},
												{"stateAnimationName","Slide_To_Stop"},
												{"overridable", false},
												{"gameplay_controller", mGameplayController},
												{"puppet", this}
											} );

		mWaitingForJumpState				= ScriptableObject.CreateInstance<PupState_WaitingForJumpState>();
		mWaitingForJumpState.Constructor(	new Hashtable() 
											{ 
												{"trim", 0},
												{"crossFadeTime", 0.1f},
												{"looping",	true},
												{"stateType", LeadPupStateType.WaitingForJump},
												{"stateAnimationName","Idle"},
												{"overridable", false},
												{"gameplay_controller", mGameplayController},
												{"puppet", this}
											} );


		mSlideToStopState					= ScriptableObject.CreateInstance<PupState_SlideToStopState>();
		mSlideToStopState.Constructor(		new Hashtable() 
											{ 
												{"trim", 0},
												{"crossFadeTime", 0.1f},
												{"looping",	true},
												{"stateType", LeadPupStateType.Dazed},
												{"stateAnimationName","Slide_To_Stop"},
												{"overridable", false},
												{"gameplay_controller", mGameplayController},
												{"puppet", this}
											} );

		mWaitingForActionState				= ScriptableObject.CreateInstance<PupState_WaitingForActionState>();
		mWaitingForActionState.Constructor(	new Hashtable() 
											{ 
												{"trim", 0},
												{"crossFadeTime", 0.1f},
												{"looping",	true},
												{"stateType", LeadPupStateType.WaitingForAction},
												{"stateAnimationName","Idle"},
												{"gameplay_controller", mGameplayController},
												{"overridable", false},
												{"puppet", this}
											} );

		mBackpedalForJump					= ScriptableObject.CreateInstance<PupState_BackpedalForJump>();
		mBackpedalForJump.Constructor(		new Hashtable() 
											{ 
												{"trim", 0},
												{"crossFadeTime", 0.0f},
												{"looping",	true},
												{"stateType", LeadPupStateType.Dazed},
												{"stateAnimationName","StepBack"},
												{"overridable", false},
												{"gameplay_controller", mGameplayController},
												{"puppet", this}
											} );

		// This cross-fade is the longest at 0.3 seconds, so the pup blends gradually into the
		// slide.
		mSlipOnIceState						= ScriptableObject.CreateInstance<PupState_SlipOnIceState>();
		mSlipOnIceState.Constructor(		new Hashtable() 
											{ 
												{"trim", 0},
												{"crossFadeTime", 0.3f},
												{"looping",	true},
												{"stateType", LeadPupStateType.Slipping},
												{"stateAnimationName","Slide"},
												{"overridable", false},
												{"gameplay_controller", mGameplayController},
												{"puppet", this}
											} );

		mShakeState							= ScriptableObject.CreateInstance<PupState_ShakeState>();
		mShakeState.Constructor(			new Hashtable() 
											{ 
												{"trim", 0},
												{"crossFadeTime", 0.1f},
												{"looping",	true},
												{"stateType", LeadPupStateType.Slipping},
												{"stateAnimationName","Shake"},
												{"overridable", false},
												{"gameplay_controller", mGameplayController},
												{"puppet", this}
											} );

		// Entering idle through Command also sets state to Idle, which a direct ChangeState would
		// not.
		Command(LeadPupCommand.IDLE);
	}

	// Raycasts to figure if we have room to forward Jump
	public bool RoomToForwardJump()
	{
		RaycastHit r;
		// The ray starts half a unit ahead of the body and points up and forward along (0.5, 1,
		// 0). It is cast up to 5 units and tests only the obstacle layer.
		bool hit = Physics.Raycast(transform.position + new Vector3(0.5f,0.0f,0.0f), new Vector3(0.5f,1.0f,0.0f), out r, 5f, (1 << PawPatrol_Layers.OBSTACLES_LAYER));

		// In the Scene view the debug ray is green when the path is blocked and red when it is
		// clear.
		Color _color = (hit == true) ? Color.green : Color.red;

		Debug.DrawRay(transform.position + new Vector3(0.5f,0.0f,0.0f), new Vector3(0.5f,1.0f,0.0f), _color);

		// There is room only when no obstacle was hit.
		return hit == false;
	}

	protected override void OnPuppetCommand(string aCommand)
	{
		// Read once up front, although only the JUMP case uses it.
		PawPatrol_GameplayController.GameplayStateType gameplayStateType = mGameplayController.GetGameplayStateType();

		switch(aCommand)
		{
			case LeadPupCommand.SHAKE:
				ChangeState(mShakeState);
				break;
			case LeadPupCommand.SLIP_ON_ICE:
				ChangeState(mSlipOnIceState);
				break;
			case LeadPupCommand.SCRIPTED_JUMP:
				ChangeState(mScriptedJumpState);
				break;
			case LeadPupCommand.SCRIPTED_GLIDE:
				ChangeState(mScriptedGlideState);
				break;
			case LeadPupCommand.DAZED:
				ChangeState(mDazedState);
				break;
			case LeadPupCommand.IDLE:
				ChangeState(mIdleState);
				state = LeadPupStateType.Idle;
				break;
			case LeadPupCommand.IDLE_NO_OVERRIDE:
				ChangeState(mIdleNoOverrideState);
				state = LeadPupStateType.IdleNoOverride;
				break;
			case LeadPupCommand.WALK:
				ChangeState(mAutoWalkState);
				state = LeadPupStateType.AutoWalk;
				break;
			case LeadPupCommand.JUMP:

				// While the controller is waiting for interaction, a jump is dropped entirely,
				// with no state change and state left as it was.
				if( gameplayStateType != PawPatrol_GameplayController.GameplayStateType.WaitingForInteraction)
				{
					ChangeState(mJumpState);
					state = LeadPupStateType.Jumping;
				}

				break;
			case LeadPupCommand.DOUBLE_JUMP:
				// Integer Random.Range excludes 100, so only rolls of 67 to 99 pass, which is 33
				// chances in 100.
				if (Random.Range(0,100) > 66)
				{
					mDoubleJumpState.stateAnimationName 	= "Double_Jump";
				}
				ChangeState(mDoubleJumpState);
				break;
			case LeadPupCommand.GLIDE:
				ChangeState(mGlideState);
				break;
			case LeadPupCommand.SCRIPTED_LAND:
				ChangeState(mScriptedLandState);
				break;
			case LeadPupCommand.LAND:
				ChangeState(mLandState);
				state = LeadPupStateType.Landing;
				break;
			case LeadPupCommand.WAIT_FOR_JUMP:
				ChangeState(mWaitingForJumpState);
				break;
			case LeadPupCommand.FORWARD_JUMP:
				ChangeState(mForwardJumpState);
				break;
			case LeadPupCommand.STOP:
				ChangeState(mSlideToStopState);
				break;
			case LeadPupCommand.WAIT_FOR_ACTION:
				ChangeState(mSlideToStopState);
				break;
			case LeadPupCommand.FALL:
				// The glide state is switched to falling mode before the change, so the flag is
				// already set when that state is entered.
				mGlideState.SetFalling(true);
				ChangeState(mGlideState);
				state = LeadPupStateType.Gliding;
				break;
			case LeadPupCommand.HIT_WALL:
				ChangeState(mHitWallState);
				break;
			case LeadPupCommand.BACKPEDAL_FOR_JUMP:
				ChangeState(mBackpedalForJump);
				break;
		}
	}

	/// <summary>
	/// Enters the scripted jump directly, bypassing OnPuppetCommand, so the state field is not
	/// updated.
	/// </summary>
	public void DoScriptedForwardJump()
	{
		ChangeState(mScriptedJumpState);
	}

	/// <summary>
	/// Plays a quiet skid one-shot for Slide_To_Stop, then cross-fades to the clip. It sets the
	/// clip speed from mAnimationSpeeds, which gives 1 for names it does not list, and finally
	/// eases z if mManageZDepth is on. The clip named must exist on mPuppetAnimatable.
	/// </summary>
	public override void Animate(string aAnimationName, float aCrossFadeTime)
	{
		if(aAnimationName == "Slide_To_Stop")
		{
			// The one-shot is played and then turned down to a volume of 0.1.
			AudioSource _slideSFX = mSoundFXPlayer.PlaySoundFXOneShot("skid", 0.5f);
			_slideSFX.volume = 0.1f;
		}

		mPuppetAnimatable.CrossFade(aAnimationName, aCrossFadeTime);

		// Set the appropriate speed modifier for the animation
		mPuppetAnimatable[aAnimationName].speed = mAnimationSpeeds.getAnimationSpeed(aAnimationName);

		if(mManageZDepth)
		{
			manageZDepth();
		}
	}

	/// <summary>
	/// Order matters here. Actions and feet run first so this step's target depth and movement are
	/// in place, then the buff and the falling check, then z easing, and finally the base Puppet
	/// step.
	/// </summary>
	public override void Execute(int aStep)
	{
		mActionsController 	.Execute(aStep);
		mFeet				.Execute(aStep);

		if(mBuff != null)
			mBuff.Execute();

		// Sent again on every step the pup is still dropping faster than mFallingVelocity.
		if( rigidbody.velocity.y < mFallingVelocity)
			Command(LeadPupCommand.FALL);

		// Runs whatever mManageZDepth is set to, so support pups are still eased here.
		manageZDepth();

		// Dust follows the body only while state is AutoWalk; the offset is zero.
		if(state == LeadPupStateType.AutoWalk)
			mDustParticle.transform.position = transform.position + new Vector3(0f, 0f, 0f);

		base.Execute(aStep);
	}

	/// <summary>
	/// Worked example with mZSpeed 90, z 1 and a target of 0. The new z is 0.1, so the diff is 0.1,
	/// normalize is (0.1 + 1.4) / 2.8 ≈ 0.536 and yaw ≈ 2.5°. A diff of 0 gives yaw 0. Mathf.Lerp
	/// clamps, so |diff| ≥ 1.4 pins yaw at ±35°.
	/// </summary>
	private void manageZDepth()
	{
		Vector3 _position = gameObject.transform.position;
		gameObject.transform.position = Vector3.Lerp(_position, new Vector3(_position.x, _position.y, mTargetZDepth), mZSpeed * 0.01f);	

		//CALC ROTATION
		float _diff 		= gameObject.transform.position.z - mTargetZDepth;
		float _normalize 	= _diff + 1.4f;
		_normalize 			= _normalize / (2.8f);
		float _yRotation 	= Mathf.Lerp(-35.0f, 35.0f, _normalize);

		// Keeps the mesh's current pitch, sets yaw from the depth offset and roll from mZRotation,
		// all as a world rotation.
		mMesh.transform.rotation = Quaternion.Euler(mMesh.transform.eulerAngles.x, _yRotation, mZRotation);
	}


	public void setZRotation(float aZRotation)
	{
		mZRotation = aZRotation;
	}

	//Custom Directional movement
	// 1 = right.
	// -1 = left.
	public void applyWalkForce(float aModifier = 1)
	{
		// Support pups always push. Other pups push only while the controller is Playing or
		// AnimatingSupportPup.
		if(isSupportPup ||
			mGameplayController.GetGameplayStateType() == PawPatrol_GameplayController.GameplayStateType.Playing ||
			mGameplayController.GetGameplayStateType() == PawPatrol_GameplayController.GameplayStateType.AnimatingSupportPup)
		{
			// Force is added only while horizontal speed in either direction is under
			// mMaxXVelocity. This stops acceleration at the cap rather than clamping speed, so
			// momentum from elsewhere can exceed it.
			if (Mathf.Abs(transform.rigidbody.velocity.x) < mMaxXVelocity ) 
			{
				// Eases the body back toward upright by a factor of 2.8 × deltaTime on each call.
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.identity, Time.deltaTime * 2.8f);

				//direction it's moving to.
				float _force = mWalkForce * aModifier;

				// Acceleration mode ignores mass. For example, with mWalkForce 30 and a modifier
				// of -1, the body gains 30 units/s² leftward.
				rigidbody.AddForce(new Vector3(_force,0,0), ForceMode.Acceleration);
			}
		}

	}


	/// <summary>
	/// The old buff is deactivated before the new one activates. Passing null just clears the
	/// current buff.
	/// </summary>
	public void AddBuff( Buff aBuff )
	{
		if (mBuff != null)
			mBuff.OnDeactivate(this);

		mBuff = aBuff;

		if (mBuff != null)
			mBuff.OnActivate(this);
	}

	/// <summary>
	/// Support pups bypass the gameplay-state check in applyWalkForce and skip the z easing in
	/// Animate.
	/// </summary>
	public void MarkAsSupportPup()
	{
		isSupportPup = true;
		mManageZDepth = false;
	}

	public LeadPupStateType GetState()
	{
		return state;
	}

	public float GetDistThreshold()
	{
		return mDistThreshold;
	}
}
