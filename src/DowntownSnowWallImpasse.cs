/*
 * Removes a snow wall with one of two helper sequences, chosen by the selected lead pup.
 * Constructor hides the model of the lead pup's own character. After the notify trigger activates
 * the impasse, AnimatingExecute reacts to fixed step values. With Chase leading, Everest plays the
 * snow wall clip; otherwise Chase uses the megaphone and beam. In both cases the wall plug's
 * renderer is hidden, the lead pup is told to walk and gameplay resumes.
 */
using UnityEngine;
using System.Collections;
using Objects.Animations;

public class DowntownSnowWallImpasse : PawPatrol_Impasse
{
	public Animation mChase;
	public Animation mEverest;
	public MeshRenderer mWallPlug;
	public ParticleSystem mParticleSnowLeft;
	public ParticleSystem mParticleSnowRight;
	public ParticleSystem mParticleLight;
	
	public Animator mChaseMegaphone;
	public GameObject mChaseBeam;
	public ParticleSystem everestSnowboardParticles;
	
	public DowntownSnowWallImpasse():base()
	{
		
	}
	
	public override void Constructor(Hashtable aObject)
	{
		base.Constructor(aObject);
		
		mChase.Play("Idle");
		
		if(PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Everest)
		{
			PawPatrol_Utils.SetLayerRecursively(mEverest.gameObject, PawPatrol_Layers.NO_RENDER);

		}
		else
		{
			PawPatrol_Utils.SetLayerRecursively(mChase.gameObject, PawPatrol_Layers.NO_RENDER);

		}

	}
	
	public override void AnimatingExecute(int aStep)
	{
		if(PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Chase)
		{
			if(aStep == 30)
			{
				mEverest.CrossFade("Snow_Wall_Impasse");
				mEverest.CrossFadeQueued("Snow_Wall_Impasse_Idle");
				// The particle field is optional, so the particles play only when one is assigned.
				if(everestSnowboardParticles != null) everestSnowboardParticles.Play();

			}
			if(aStep == 120)
			{
				mSoundFXPlayer.PlaySoundFXOneShot("avalanche");
				// Only the renderer is turned off; the plug object itself stays.
				mWallPlug.enabled = false;
				mParticleSnowLeft.Play();
			}
			if(aStep == 125)
			{
				mParticleSnowRight.Play();
			}
			if(aStep == 170)
			{
				mLeadPup.Command("walk");
			}
			if(aStep == 280)
			{
				ResumeGameplay();
			}
		}
		else
		{
			if(aStep == 0)
			{
				mChaseMegaphone.gameObject.SetActive(true);
				mChaseMegaphone.Play("Megaphone_icewall_impass");
			}
			if(aStep == 100)
			{
				mParticleLight.Play();
				mChaseBeam.SetActive(true);
			}
			if(aStep == 150)
			{
				mSoundFXPlayer.PlaySoundFXOneShot("avalanche");
				mWallPlug.enabled = false;
				// This branch plays only the left snow particles and leaves mParticleSnowRight
				// idle.
				mParticleSnowLeft.Play();
			}
			if(aStep == 160)
			{
				mChaseBeam.SetActive(false);
				mParticleLight.Stop();
			}
			if(aStep == 200)
			{
				// The lead pup starts walking 100 steps before step 300 resumes gameplay.
				mLeadPup.Command("walk");
			}
			if(aStep == 250)
			{
				mChaseMegaphone.gameObject.SetActive(false);
			}
			if(aStep == 300)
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
		base.SupportPupButtonPressed();
	}
		
}
