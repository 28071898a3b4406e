/*
 * Stages the lobster-crate impasse in one of two setups, depending on whether Rocky is the
 * selected lead pup, and hides the other setup's objects on a no-render layer at construction. A
 * support-button press while Active tips the crate, and with Rocky it also plays Zuma's and the
 * rope's pull. AnimatingExecute then runs a step timeline: the claw at 60 outside the Rocky setup,
 * a splash at 140 and the resume at 180.
 */
using UnityEngine;
using System.Collections;

public class LobsterCrateImpasse : PawPatrol_Impasse
{
    public Animation mLobsterCrateAnim;
    public Animation mRopeAnim;
    public Animation mZumaAnim;
    public Animation mRockyAnim;
    public Animation mClawAnim;
    public GameObject mRock;
	
	public LobsterCrateImpasse ()
	{
	}
	
	public override void Constructor(Hashtable aObject)
	{
		base.Constructor (aObject);
		if(PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Rocky) {
			PawPatrol_Utils.SetLayerRecursively(mRock,PawPatrol_Layers.NO_RENDER);
			PawPatrol_Utils.SetLayerRecursively(mClawAnim.gameObject,PawPatrol_Layers.NO_RENDER);
			PawPatrol_Utils.SetLayerRecursively(mRockyAnim.gameObject,PawPatrol_Layers.NO_RENDER);
		}else {
			PawPatrol_Utils.SetLayerRecursively(mRopeAnim.gameObject,PawPatrol_Layers.NO_RENDER);
			PawPatrol_Utils.SetLayerRecursively(mZumaAnim.gameObject,PawPatrol_Layers.NO_RENDER);
		}
	}
	
	public override void AnimatingExecute (int aStep)
	{
		// Cues fire on exact step values, so each runs once per timeline; at 180 the Zuma
		// selection also starts Rocky's idle at double speed.
		if(aStep == 180) {
			ResumeGameplay();
			if(PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Zuma) {
				mRockyAnim.Play("Impasse_Idle_2");
				mRockyAnim["Impasse_Idle_2"].speed = 2;
			}
		}
		if(aStep == 140) {
			mSoundFXPlayer.PlaySoundFXOneShot("splash",0.5f);
		}
		
		// The claw animation only exists in the non-Rocky staging, which plays it.
		if(PawPatrol_Globals.SELECTED_LEAD_PUP != PawPatrol_Globals.SelectedLeadPup.Rocky) {
			if(aStep == 60) {
				mClawAnim.Play("LobsterImpasse");
				mClawAnim["LobsterImpasse"].speed = 2.0f;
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
			if(PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Rocky) {
				mZumaAnim.Play("LobsterImpasse");
				mZumaAnim["LobsterImpasse"].speed = 2f;
				mRopeAnim.Play("Pull");
				mRopeAnim["Pull"].speed = 2f;
			}
			mLobsterCrateAnim.Play("Tip");
			mLobsterCrateAnim["Tip"].speed = 2f;
		}
		// The base call runs last because it moves the state from Active to Animating, after which
		// the check above would fail.
		base.SupportPupButtonPressed();
	}
}
