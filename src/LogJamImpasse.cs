/*
 * Stages the log-jam impasse with Rubble's dozer when Skye is the selected lead pup and Skye's
 * helicopter otherwise. It hides the unused vehicle at construction and starts the helicopter loop
 * sound when the helicopter is used. A support-button press while Active plays the drill or lowers
 * the hook, and AnimatingExecute then runs a step timeline that ends in ResumeGameplay.
 */
using UnityEngine;
using System.Collections;

public class LogJamImpasse : PawPatrol_Impasse
{
    public Animation mRubbleDozer;
    public Animation mSkyeHelicopter;
    public GameObject mRock;
    public GameObject mHookRef;
    public Animation mLogJamAnimation;
    public ParticleSystem mLogExplosion;
    public AudioSource mHeliSound;
	
	public LogJamImpasse ()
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
		// Dozer timeline: at 40 the log explodes and the rock is hidden, at 80 the jam rolls at
		// 1.5 speed, and at 115 gameplay resumes.
		if(PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Skye) {
			if(aStep == 40) {
				mLogExplosion.Play();
				PawPatrol_Utils.SetLayerRecursively(mRock, PawPatrol_Layers.NO_RENDER);
			}
			if(aStep == 80) {
				mLogJamAnimation.Play();
				mLogJamAnimation["Roll"].speed = 1.5f;
			}
			if(aStep == 115) {
				ResumeGameplay();
			}
		} else {
			if(aStep == 40) {
                mSkyeHelicopter.Play("Raise_Hook");
                mSkyeHelicopter["Raise_Hook"].speed = 3f;
				mSoundFXPlayer.PlaySoundFXOneShot("copter_claw",0.5f);
				mSoundFXPlayer.PlaySoundFXOneShot("copter_up",0.5f);
			}
			// From step 41 onward the rock is snapped to the hook every step, so it rides up with
			// the raised hook for as long as this timeline keeps running.
			if(aStep > 40){
				mRock.transform.position = mHookRef.transform.position;
			}
			if(aStep == 50) {
				mLogJamAnimation.Play();
			}
			// The helicopter path resumes at 70, earlier than the dozer path's 115.
			if(aStep == 70) {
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
                mRubbleDozer.Play("Drill_Rock");
                mRubbleDozer["Drill_Rock"].speed = 3f;
				mSoundFXPlayer.PlaySoundFXOneShot("drill",0.5f);
			}else {
                mSkyeHelicopter.Play("Lower_Hook");
                mSkyeHelicopter["Lower_Hook"].speed = 3f;
				mSoundFXPlayer.PlaySoundFXOneShot("copter_down",0.5f);
			}
			
		}
		// Runs after the animations because it leaves Active for Animating, which would make the
		// check above fail.
		base.SupportPupButtonPressed();
	}
}
