/*
 * Gets the lead pup past a hole, with Marshall's water or Chase's rock jump. Constructor hides
 * Marshall's pack and the lead pup's own model. The support pup button, while active, plays mAnim
 * and the helper's clip. With Chase leading, AnimatingExecute shows the water streams and plays
 * the spray sound at step 20, then hides them and stops the sound at step 50. The boulders sound
 * plays at step 35 and gameplay resumes at step 55.
 */
using UnityEngine;
using System.Collections;

public class HoleInGroundImpasse : PawPatrol_Impasse
{
	public GameObject mSupportPupLocation;
	public Animation mMarshall;
	public Animation mMarshallPack;
	public Animation mChase;
	public GameObject mWaterStreams;
	public Animation mAnim;

	/// <summary>
	/// Kept from step 20 so that step 50 can stop the spray sound; it is checked for null before
	/// use.
	/// </summary>
	AudioSource mSprayingSource;
	
	public HoleInGroundImpasse():base()
	{
		
	}
	
	public override void Constructor(Hashtable aObject)
	{
		base.Constructor(aObject);
		mMarshall.Play("Idle");
		
		PawPatrol_Utils.SetLayerRecursively(mMarshallPack.gameObject, PawPatrol_Layers.NO_RENDER);
		if(PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Marshall)
		{
			PawPatrol_Utils.SetLayerRecursively(mMarshall.gameObject, PawPatrol_Layers.NO_RENDER);

		}
		else
		{
			PawPatrol_Utils.SetLayerRecursively(mChase.gameObject, PawPatrol_Layers.NO_RENDER);

		}
		
	}
	
	public override void AnimatingExecute(int aStep)
	{
		if(aStep == 20)
		{
			if(PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Chase)
			{
				PawPatrol_Utils.SetLayerRecursively(mWaterStreams, PawPatrol_Layers.INTERACTABLES_LAYER);
				mSprayingSource = mSoundFXPlayer.PlaySoundFXOneShot("spray");
				
				mMarshall.Play("Crouch_Idle");
			}
		}
		if(aStep == 35)
		{			
			mSoundFXPlayer.PlaySoundFXOneShot("boulders");
		}
		if(aStep == 50)
		{
			PawPatrol_Utils.SetLayerRecursively(mWaterStreams, PawPatrol_Layers.NO_RENDER);
			if( mSprayingSource ) {
				mSprayingSource.Stop();
			}
		}
		if(aStep == 55)
		{
			ResumeGameplay();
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
			mAnim.Play();
			if(PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Chase)
			{
				mMarshallPack.Play("Open");
				mMarshall.Play("Crouch");
				// The pack becomes visible here, while the water streams stay hidden until step
				// 20.
				PawPatrol_Utils.SetLayerRecursively(mMarshallPack.gameObject, PawPatrol_Layers.INTERACTABLES_LAYER);
				PawPatrol_Utils.SetLayerRecursively(mWaterStreams, PawPatrol_Layers.NO_RENDER);
			}
			else
			{
				mChase.Play("Rock_Jump");
			}
		}
		
		base.SupportPupButtonPressed();
	}

}
