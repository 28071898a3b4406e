/*
 * Carries the lead pup over a seesaw with a scripted launch. Constructor keeps only the support
 * pup and placeholders that match the selected lead pup and destroys the rest. From step 0 a chain
 * of callbacks runs. The real lead pup is swapped for a placeholder that runs and slides onto the
 * board, the support pup jumps on, and the board tilts. LaunchLeadPup then swaps back, pushes the
 * real pup into the air and resumes gameplay. Update restores the pup's normal horizontal speed
 * cap once it lands.
 */
using UnityEngine;
using System.Collections;
using Objects;

public class DowntownSeesawImpasse : PawPatrol_Impasse
{
	public Animation mChaseSupportPup;
	public Animation mEverestSupportPup;
	public Transform mPupLaunchPositionDestination0;
	public Transform mPupLaunchPositionDestination1;
	public GameObject mEverestLeadPupPlaceHolder;
	public GameObject mChaseLeadPupPlaceHolder;
	public GameObject mSeasawBoard;
	
	private Animation mSupportPup;
	private GameObject mLeadPupPlaceHolder;
	private Animation mLeadPupAnimation;
	private GameObject mSeesawSupportPupPlaceHolder;

	/// <summary>
	/// Set at launch and cleared by Update on landing; while it is true, the pup's max X velocity
	/// stays raised to mTempLeadPupMaxVelocity.
	/// </summary>
	private bool mTestForLanding = false;
	private float mNormalLeadPupMaxVelocity;
	private float mTempLeadPupMaxVelocity = 7.5f;
	
	public DowntownSeesawImpasse():base()
	{}
	
	public override void Constructor(Hashtable aObject)
	{
		base.Constructor(aObject);
		
		if(PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Everest)
		{
			Destroy(mEverestSupportPup.gameObject);
			mSupportPup = mChaseSupportPup;
			Destroy(mSeasawBoard.transform.FindChild("SupportPupEverest").gameObject);
			
			mSeesawSupportPupPlaceHolder = mSeasawBoard.transform.FindChild("SupportPupChase").gameObject;
			
			Destroy(mChaseLeadPupPlaceHolder);
			mLeadPupPlaceHolder = mEverestLeadPupPlaceHolder;
		}
		else
		{
			Destroy(mChaseSupportPup.gameObject);
			mSupportPup = mEverestSupportPup;
			Destroy(mSeasawBoard.transform.FindChild("SupportPupChase").gameObject);
			
			mSeesawSupportPupPlaceHolder = mSeasawBoard.transform.FindChild("SupportPupEverest").gameObject;
	
			Destroy(mEverestLeadPupPlaceHolder);
			mLeadPupPlaceHolder = mChaseLeadPupPlaceHolder;
		}
		
		mLeadPupAnimation = mLeadPupPlaceHolder.GetComponentInChildren<Animation>();
		
		// The lead pup placeholder stays hidden until SwitchToPlaceHolderPup shows it.
		NGUITools.SetActiveChildren(mLeadPupPlaceHolder, false);
	}
	
	public override void AnimatingExecute(int aStep)
	{
		if( aStep == 0 )
		{
			RunInFrontOfSeesaw();
		}
	}
	
	protected override void NotifyTriggerEnter(Collider aCollider, SimpleTrigger s)
	{
		mSoundFXPlayer.PlaySoundFX("support_pup_warning");
		
		_impasseState = ImpasseState.Active;
		mGameplayController.SupportPupNotify();
		mSupportPup.Play( "Idle" );
		
		mGameplayController.mActiveImpasse = this;
	}
	
	protected override void PassedTriggerEnter(Collider aCollider, SimpleTrigger s)
	{
		base.PassedTriggerEnter(aCollider, s);
		
		// Destroys whatever mSupportPup refers to at this point: either the original support pup
		// or, once it has landed, the seesaw copy.
		Destroy(mSupportPup.gameObject);
	}
	
	public override void SupportPupButtonPressed()
	{
		base.SupportPupButtonPressed();
	}
	
	private void SwitchToPlaceHolderPup()
	{
		NGUITools.SetActiveChildren( mLeadPupPlaceHolder, true );
		NGUITools.SetActiveChildren( mLeadPup.gameObject, false );
		// Made kinematic so physics leaves the hidden real pup in place while the placeholder is
		// animated instead.
		mLeadPup.rigidbody.isKinematic = true;
		mLeadPupPlaceHolder.transform.position = mLeadPup.transform.position;
		
		GameObject.Find("Root").GetComponentInChildren<PawPatrolCamera>().SetTrackingTarget(mLeadPupPlaceHolder.transform);
	}
	
	private void SwitchFromPlaceHolderPup()
	{
		NGUITools.SetActiveChildren( mLeadPupPlaceHolder, false );
		NGUITools.SetActiveChildren( mLeadPup.gameObject, true );
		mLeadPup.rigidbody.isKinematic = false;
		mLeadPup.transform.position = mLeadPupPlaceHolder.transform.position;
		
		GameObject.Find("Root").GetComponentInChildren<PawPatrolCamera>().SetTrackingTarget(mLeadPup.transform);
	}
	
	private void RunInFrontOfSeesaw()
	{
		// While the pup is jumping or gliding, a tween with no destination on this object serves
		// as a 0.1 s timer. Its oncomplete calls this method again, so it polls until the pup is
		// on the ground.
		if( mLeadPup.currentState.stateType == (int)LeadPup.LeadPupStateType.Jumping || mLeadPup.currentState.stateType == (int)LeadPup.LeadPupStateType.Gliding )
		{
			iTween.MoveTo( gameObject, iTween.Hash("time", 0.1, "oncomplete", "RunInFrontOfSeesaw") );
		}
		else
		{
			iTween.Stop( gameObject );
			SwitchToPlaceHolderPup();
			mLeadPupAnimation.Play("Run");
			// Only x and y are tweened, so the placeholder keeps its z; RunOntoSeesaw is called on
			// this object when the 1 s run ends.
			iTween.MoveTo( mLeadPupPlaceHolder.gameObject, iTween.Hash(
			"x", mPupLaunchPositionDestination0.position.x, "y", mPupLaunchPositionDestination0.position.y, 
			"easeType", "linear", "time", 1, "oncomplete", "RunOntoSeesaw", "oncompletetarget", gameObject
			) );
		}
	}
	
	private void RunOntoSeesaw()
	{
		iTween.Stop( mLeadPupPlaceHolder.gameObject );
		mLeadPupAnimation.Play("Slide_To_Stop");
		iTween.MoveTo( mLeadPupPlaceHolder.gameObject, iTween.Hash(
			"x", mPupLaunchPositionDestination1.position.x, "y", mPupLaunchPositionDestination1.position.y, 
			"easeType", "easeOutQuad", "time", 0.4, "delay", 0, "oncomplete", "SupportPupJumpOntoSeesaw", "oncompletetarget", gameObject
		) );
		
		mLeadPupPlaceHolder.transform.rotation = mPupLaunchPositionDestination1.transform.rotation;
	}
	
	public void SupportPupJumpOntoSeesaw()
	{
		iTween.Stop( mLeadPupPlaceHolder.gameObject );
		
		// Parented to the board so the tilt animation carries the placeholder with it.
		mLeadPupPlaceHolder.transform.parent = mSeasawBoard.transform;
		mSupportPup.Play( "Jump" );
		mSupportPup.GetComponent<Animator>().Play("SeesawImpasseSupportPupJumpAnimation");
		
		// AddOnce subscriptions fire a single time, so the landing callbacks do not repeat if the
		// animation signals again.
		mSupportPup.GetComponent<GenericAnimationComplete>().aniTriggerSignal.AddOnce( SupportPupLandAni );
		mSupportPup.GetComponent<GenericAnimationComplete>().aniCompleteSignal.AddOnce( SupportPupLandOntoSeesaw );
	}
	
	public void SupportPupLandAni()
	{
	}
	
	public void SupportPupLandOntoSeesaw()
	{
		Destroy(mSupportPup.gameObject);
		
		// From here on, mSupportPup points at the copy already on the board, which TiltSeesaw and
		// PassedTriggerEnter then use.
		mSupportPup = mSeesawSupportPupPlaceHolder.GetComponent<Animation>();
		mSupportPup.Play("Idle");
		NGUITools.SetActive( mSupportPup.gameObject, true );
		
		TiltSeesaw();
	}
	
	public void TiltSeesaw()
	{
		mSupportPup.gameObject.transform.parent = mSeasawBoard.transform;
		mSeasawBoard.GetComponent<Animator>().Play("SeesawImpasseBoardTiltAnimation");
		mSeasawBoard.GetComponent<GenericAnimationComplete>().aniCompleteSignal.AddOnce(LaunchLeadPup);
	}
	
	public void LaunchLeadPup()
	{
		SwitchFromPlaceHolderPup();
		mLeadPup.Command("resetState");
		mLeadPup.Command("doublejump");
		// Velocity is cleared so that the launch comes only from the force below and not from
		// earlier motion.
		mLeadPup.rigidbody.velocity = new Vector3(0, 0, 0);

		// The normal cap is saved right before it is replaced, so that Update can put it back.
		mNormalLeadPupMaxVelocity = mLeadPup.mMaxXVelocity;
		
		mLeadPup.mMaxXVelocity =mTempLeadPupMaxVelocity;
		
		// The horizontal push is 1.35 times the walk force and the vertical push is 0.7 times the
		// double-jump force. For example, forces of 100 and 500 give (135, 350, 0).
		mLeadPup.rigidbody.AddForce(new Vector3(mLeadPup.mWalkForce * 1.35f, mLeadPup.mDoubleJumpForce * .7f, 0));
		
		mLeadPup.mCanDoubleJump = false;
		
		mTestForLanding = true;
		
		ResumeGameplay();
	}
	
	private void Update()
	{
		if( mTestForLanding && mLeadPup.state == LeadPup.LeadPupStateType.Landing )
		{
			Debug.Log("DowntownSeesawImpasse::Update() recovered");
			mTestForLanding = false;
			mLeadPup.mMaxXVelocity = mNormalLeadPupMaxVelocity;
		}
	}
	
}
