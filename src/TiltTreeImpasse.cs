/*
 * Stages the tilting-tree impasse with Rubble's dozer when Skye is the selected lead pup and
 * Skye's helicopter otherwise. It hides the unused vehicle at construction and starts the
 * helicopter sound when the helicopter is used. A support-button press while Active either starts
 * the dozer and tilts the tree, or lowers the hook. AnimatingExecute then lowers the dozer and
 * resumes at step 42, or raises the hook and tilts the tree at 40, then drops and resumes at 80.
 */
using UnityEngine;
using System.Collections;

public class TiltTreeImpasse : PawPatrol_Impasse
{
    public Animation mRubbleDozer;
    public Animation mSkyeHelicopter;
	public Animation mTreeAnimation;
    public AudioSource mHeliSound;
	
	public TiltTreeImpasse ()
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
			if(aStep == 42){
                mRubbleDozer.Play("Lower_Front");
				ResumeGameplay();
			}
		}else {
			if(aStep == 40) {
                mSkyeHelicopter.Play("Raise_Hook");
                mSkyeHelicopter["Raise_Hook"].speed = 3f;
				mTreeAnimation.Play("Tilt");
				mTreeAnimation["Tilt"].speed = 2f;
				mSoundFXPlayer.PlaySoundFXOneShot("copter_claw",0.5f);
				mSoundFXPlayer.PlaySoundFXOneShot("copter_up",0.5f);
			}
			if(aStep == 80) {
                mSkyeHelicopter.Play("Drop");
			}
			// Both step-80 checks pass on the same call, so the drop and the resume happen
			// together.
			if(aStep == 80) {
				ResumeGameplay();
			}
		}
	}
	
	protected override void NotifyTriggerEnter (Collider aCollider,SimpleTrigger s)
	{
		mSoundFXPlayer.PlaySoundFX("support_pup_warning",true,false);
		_impasseState = ImpasseState.Active;
		mGameplayController.SupportPupNotify();
		mGameplayController.mActiveImpasse = this;
	}

	public override void SupportPupButtonPressed ()
	{
		if(_impasseState == ImpasseState.Active) {
			if(PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Skye) {
                mRubbleDozer.Play("Raise_Front");
                mRubbleDozer["Raise_Front"].speed = 2f;
				mSoundFXPlayer.PlaySoundFXOneShot("dozer",0.5f);
				mTreeAnimation.Play("Tilt");
				mTreeAnimation["Tilt"].speed = 2f;
			}else {
                mSkyeHelicopter.Play("Lower_Hook");
                mSkyeHelicopter["Lower_Hook"].speed = 3f;
				mSoundFXPlayer.PlaySoundFXOneShot("copter_down",0.5f);
			}
			
		}
		// Called after the animations because it leaves Active for Animating, which would make the
		// check above fail.
		base.SupportPupButtonPressed();
	}
}
