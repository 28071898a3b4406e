/*
 * Gets the lead pup across a gap with either Marshall's ladder or Chase's net, depending on the
 * selected lead pup. Constructor hides the net and the lead pup's own model; with Marshall leading
 * it also destroys the ladder collider. Pressing the support pup button while active starts the
 * helper's clip. AnimatingExecute then either reveals the net or simply waits, and resumes
 * gameplay.
 */
using UnityEngine;
using System.Collections;
using Objects;
using Objects.Animations;

public class GapInTranImpasse : PawPatrol_Impasse
{
	public Animation mMarshallLadderAnimation;
	public Animation mMarshallAnimation;
	public GameObject mNet;
	
	public Animation mNetAnim;
	public Animation mChase;
	public GameObject mLadderCollider;
	public Animation mChasePack;
	public ParticleSystem mChaseLauncherSmoke;
	
	public GapInTranImpasse():base()
	{}
	
	public override void Constructor(Hashtable aObject)
	{	
		base.Constructor(aObject);
		
		mChase.Play("Idle");
		// The net starts on the no-render layer and moves to the ground layer only at step 46, in
		// the sequence where Chase is the helper.
		PawPatrol_Utils.SetLayerRecursively(mNet, PawPatrol_Layers.NO_RENDER);
		if(PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Marshall)
		{
			Destroy(mLadderCollider);
			PawPatrol_Utils.SetLayerRecursively(mMarshallLadderAnimation.gameObject, PawPatrol_Layers.NO_RENDER);
			PawPatrol_Utils.SetLayerRecursively(mMarshallAnimation.gameObject, PawPatrol_Layers.NO_RENDER);
		}
		else
		{
			PawPatrol_Utils.SetLayerRecursively(mChase.gameObject, PawPatrol_Layers.NO_RENDER);
		}	
		mMarshallLadderAnimation.Play("Idle");
	}
	
	public override void AnimatingExecute(int aStep)
	{
		if(PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Chase)
		{
			// With Chase leading, the ladder clips started by the button press play out and play
			// resumes at step 140.
			if(aStep == 140)
			{
				ResumeGameplay();
			}
		}
		else
		{
			if(aStep == 20)
			{
				mChaseLauncherSmoke.Play ();
				mSoundFXPlayer.PlaySoundFXOneShot("net_shoot");
			}
			if(aStep == 46)
			{
				PawPatrol_Utils.SetLayerRecursively(mNet, PawPatrol_Layers.GROUND_LAYER);
				mNetAnim.Play();
			}
			if(aStep == 70)
			{
				ResumeGameplay();
			}
		}
	}
	
	protected override void NotifyTriggerEnter(Collider aCollider, SimpleTrigger s)
	{
		mSoundFXPlayer.PlaySoundFX("support_pup_warning");
		
		_impasseState = ImpasseState.Active;
		mGameplayController.SupportPupNotify();

		mGameplayController.mActiveImpasse = this;
	}
	
	public override void SupportPupButtonPressed()
	{
		if(_impasseState == ImpasseState.Active)
		{
			if(PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Chase)
			{
				mMarshallLadderAnimation.Play("DropLadder");
				mMarshallAnimation.Play("Ladder_Impasse");
			}
			else
			{
				mChasePack.Play("OpenFireLeft");
			}
		}
		
		base.SupportPupButtonPressed();
	}
		
}
