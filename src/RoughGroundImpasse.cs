/*
 * Stages the rough-ground impasse with Rubble's dozer when Skye is the selected lead pup and
 * Skye's helicopter otherwise, hiding the other vehicle at construction. The dozer path is a short
 * step timeline. The helicopter path runs its own state machine each step: fly to the lead pup,
 * lower the hook, parent the frozen pup to the hook, carry it to mCarryTarget, then release it and
 * resume gameplay. _curStateCount counts steps within the current internal state and is reset on
 * each transition.
 */
using UnityEngine;
using System.Collections;

public class RoughGroundImpasse : PawPatrol_Impasse
{
	
	private enum RoughGroundImpasseState {
		MovingToRubble,
		LoweringHook,
		RaisinggHook,
		CarryingRubble,
		DroppingRubble
	};
	
	private RoughGroundImpasseState _internalState;
	public  Animation mRubbleDozer;
    public  Animation mSkyeHelicopter;
    public AudioSource mHeliSound;
    public GameObject mHookRef;
    public GameObject mCarryTarget;
    public ParticleSystem mSnowParticle;
    public Animation mSnowballAnimation;
	
	private int _curStateCount;
	
	/// <summary>
	/// Added to the helicopter position before comparing it with the lead pup, so the copter
	/// settles at the pup's position minus this offset.
	/// </summary>
	private Vector3 mOffset = new Vector3(-.3f,-3.5f,.2f);
	
	public RoughGroundImpasse ()
	{
	}
	
	public override void Constructor (Hashtable aObject)
	{
		base.Constructor (aObject);		
		
		if(PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Skye) {
			PawPatrol_Utils.SetLayerRecursively(mSkyeHelicopter.gameObject,PawPatrol_Layers.NO_RENDER);
		}else {
			PawPatrol_Utils.SetLayerRecursively(mRubbleDozer.gameObject,PawPatrol_Layers.NO_RENDER);
			mHeliSound.Play();
		}
	}
	
	public override void AnimatingExecute (int aStep)
	{
		if(PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Skye) {
			if(aStep == 24) {
				mSnowParticle.Play();
				mRubbleDozer.Play("Lower_Front");
				// Starts the clip 0.4 seconds in rather than from its beginning.
				mRubbleDozer["Lower_Front"].time = 0.4f;
				ResumeGameplay();
				mSoundFXPlayer.PlaySoundFXOneShot("hit_snow",.5f);
			}
		} else {
			switch(_internalState) {
				
			case RoughGroundImpasseState.MovingToRubble:
				MoveCopterToRubble();
				// MoveCopterToRubble closes 10% of the remaining gap per step, so a 2-unit gap
				// becomes 1.8, then 1.62, and falls under 0.1 after 29 steps.
				if(Vector3.Distance(mSkyeHelicopter.transform.position+mOffset,mLeadPup.transform.position) < .1) {
                    mSkyeHelicopter.Play("Lower_Hook_2");
                    mSkyeHelicopter["Lower_Hook_2"].speed = 2f;
					_internalState = RoughGroundImpasseState.LoweringHook;
					_curStateCount = 0;
					mSoundFXPlayer.PlaySoundFXOneShot("copter_down",0.5f);
				}
				break;
				
			case RoughGroundImpasseState.LoweringHook:
				MoveCopterToRubble();
				// The counter is zeroed on entering this state and incremented at the end of each
				// call, so this fires 59 steps after the hook began lowering.
				if(_curStateCount == 59) {
					// The pup is frozen, slept and parented to the hook, so it moves only with the
					// hook until the carry state releases it.
					mLeadPup.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
					mLeadPup.transform.parent = mHookRef.transform;
					mLeadPup.rigidbody.Sleep();
					mSkyeHelicopter.Play("Raise_Hook_2");
                    mSkyeHelicopter["Raise_Hook_2"].speed = 2f;
					_internalState = RoughGroundImpasseState.CarryingRubble;
					mSoundFXPlayer.PlaySoundFXOneShot("copter_up",0.5f);
					_curStateCount = 0;
				}
				break;				
			case RoughGroundImpasseState.RaisinggHook:
				MoveCopterToTarget();
				break;				
			case RoughGroundImpasseState.CarryingRubble:
				MoveCopterToTarget();
				if(Vector3.Distance(mCarryTarget.transform.position,mSkyeHelicopter.transform.position) < .01f) {
					mSkyeHelicopter.Play("Drop_2");
					_internalState = RoughGroundImpasseState.DroppingRubble;
					_curStateCount = 0;
					// Releases the pup with only rotation and Z position frozen, detaches it while
					// keeping its world position, and commands a fall before gameplay resumes.
					mLeadPup.rigidbody.constraints = RigidbodyConstraints.FreezeRotation|RigidbodyConstraints.FreezePositionZ;
					mLeadPup.transform.parent = null;
					mLeadPup.rigidbody.WakeUp();
					mLeadPup.Command("fall");
					ResumeGameplay();
				}
				break;				
			case RoughGroundImpasseState.DroppingRubble:
				break;
				
			}
			_curStateCount++;
		}
	}
	
	private void MoveRubbleWithHook(){
		mLeadPup.transform.position = mHookRef.transform.position;
	}
	
	private void MoveCopterToRubble()
	{
		Vector3 diff = mLeadPup.transform.position - (mSkyeHelicopter.transform.position+mOffset);
		mSkyeHelicopter.transform.position = mSkyeHelicopter.transform.position+(diff*.1f);
	}
	
	/// <summary>
	/// Moves a fixed 0.1 units per step while farther than 0.1, then 10% of the remaining gap. A
	/// 3-unit gap takes about 29 fixed steps, then about 22 shrinking steps to get under the 0.01
	/// the carry state waits for.
	/// </summary>
	private void MoveCopterToTarget()
	{
		Vector3 diff = mCarryTarget.transform.position - mSkyeHelicopter.transform.position;
		float max = 0.1f;
		float scale = 0;
		if(diff.magnitude > max) {
			scale = max/diff.magnitude;
		} else {
			scale = .1f;
		}
		mSkyeHelicopter.transform.position = mSkyeHelicopter.transform.position+(diff*scale);
	}
	
	protected override void NotifyTriggerEnter (Collider aCollider,SimpleTrigger s)
	{
		mSoundFXPlayer.PlaySoundFX("support_pup_warning",true,false);
		_impasseState = ImpasseState.Active;
		mGameplayController.SupportPupNotify();
		mGameplayController.mActiveImpasse = this;
	}
	
	protected override void MissedTriggerEnter (Collider aCollider, SimpleTrigger s)
	{
		// While the helicopter carries the pup, the missed trigger is ignored, so crossing it
		// produces no reminder or wait command.
		if(_internalState !=  RoughGroundImpasseState.CarryingRubble) {
			base.MissedTriggerEnter(aCollider, s);
		}
	}
	
	public override void SupportPupButtonPressed ()
	{
		if(_impasseState == ImpasseState.Active) {
			if(PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Skye) {
				mRubbleDozer.Play("Raise_Front");
				mRubbleDozer["Raise_Front"].speed = 1.5f;
				mSnowballAnimation.Play("Fall");
				mSoundFXPlayer.PlaySoundFXOneShot("dozer",0.5f);
			}else {
				// Restarts the helicopter machine from its first state and idles the lead pup.
				_internalState = RoughGroundImpasseState.MovingToRubble;
				mLeadPup.Command ("idle");
			}
		}
		base.SupportPupButtonPressed();
	}
}
