/*
 * Clears a snow awning with one of two scripted sequences, chosen by the selected lead pup.
 * Constructor saves the hook's start position and hides the model of whichever pup is leading,
 * which leaves the other as helper. Once the notify trigger activates the impasse,
 * AnimatingExecute reacts to fixed step values. With Chase leading, Everest's hook follows a path,
 * then the snow chunk and the awning are moved by iTween and the awning drops. Otherwise Chase's
 * megaphone sequence plays before the awning is shaken and dropped. Each branch ends by resuming
 * gameplay.
 */
using UnityEngine;
using System.Collections;

public class DowntownAwningImpasse : PawPatrol_Impasse
{
	public Animation mChase;
	public Animation mEverest;
	public MeshRenderer mSnowPlug;
	public GameObject mSnowAwning;
	public ParticleSystem mParticleSnowSplash;
	public Transform mHookTargetAwning;
	public GameObject mSnowChunk;
	public GameObject mEverestHook;
	public GameObject mEverestCannon;
	public Transform mChunkEndPosition;

	public Animator mChaseMegaphone;
	public ParticleSystem mParticleSoundBlast;
	public Transform[] _pupPath;

	private Vector3 hookOrigin;
	
	public DowntownAwningImpasse():base()
	{
		
	}
	
	public override void Constructor(Hashtable aObject)
	{
		// Captured before base.Constructor runs; step 80 tweens the hook back to this point after
		// it has followed _pupPath.
		hookOrigin = new Vector3(mEverestHook.transform.position.x, 
								 mEverestHook.transform.position.y, 
								 mEverestHook.transform.position.z);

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
	
	/// <summary>
	/// Reached only by name, as the iTween oncomplete message sent to this object at steps 70 and
	/// 80, so renaming it breaks those callbacks.
	/// </summary>
	private void AttachToAwning()
	{
		Debug.Log ("Attached to awning");
	}
	
	public override void AnimatingExecute(int aStep)
	{
		if(PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Chase)
		{
			if(aStep == 40)
			{
				iTween.MoveTo(mEverestHook, iTween.Hash("path", _pupPath, "easeType", "linear", "time", 0.5, "axis", "x", "orienttopath", true));
			}
			if(aStep == 70)
			{
				iTween.MoveTo(mSnowChunk, iTween.Hash("x", mChunkEndPosition.position.x, "y", mChunkEndPosition.position.y, "z", mChunkEndPosition.position.z, "easeType", "easeInQuad", "time", 0.5, "oncomplete", "AttachToAwning", "oncompletetarget", gameObject
				));
			}
			if(aStep == 80)
			{
				iTween.ShakePosition(mSnowAwning, iTween.Hash("x",0.1,"time", 0.3));
				iTween.MoveTo(mEverestHook, iTween.Hash("x", hookOrigin.x, "y", hookOrigin.y, "z", hookOrigin.z, "easeType", "easeInQuad", "time", 0.3, "oncomplete", "AttachToAwning", "oncompletetarget", gameObject));
			}
			if(aStep == 90)
			{
				// MoveBy is relative, so the awning slides 3 units down and 3.2 along z over 0.4 s
				// from wherever it is now.
				iTween.MoveBy(mSnowAwning, iTween.Hash("y", -3, "z", 3.2, "time", 0.4, "easeType", "easeInQuad"));
			}
			if(aStep == 105)
			{
				mEverestHook.gameObject.SetActive(false);
				mEverestCannon.SetActive(false);
				mEverest.Play("Activate_Switch");
			}
			if(aStep == 110)
			{
				// Both the collider and the object are disabled here; later steps only play the
				// splash and show mSnowPlug.
				mSnowAwning.collider.enabled = false;
				mSnowAwning.SetActive(false);
				mSoundFXPlayer.PlaySoundFXOneShot("avalanche");
			}
			if(aStep == 115)
			{
				mParticleSnowSplash.Play();
			}
			if(aStep == 135)
			{
				mSnowPlug.enabled = true;
			}	
			if(aStep == 195)
			{
				ResumeGameplay();
				// Stops any tweens still running on the awning, hook and chunk so that none keeps
				// moving them after play resumes.
				iTween.Stop(mSnowAwning.gameObject);
				iTween.Stop(mEverestHook.gameObject);
				iTween.Stop(mSnowChunk.gameObject);
			}
		}
		else
		{
			// Every lead pup other than Chase takes this branch, in which Chase acts as the helper
			// with the megaphone.
			if(aStep == 0)
			{
				mChaseMegaphone.gameObject.SetActive(true);
				mChaseMegaphone.Play("Megaphone_Awning_Impas");
				mChase.CrossFade("Awning_Impasse");
				mChase.CrossFadeQueued("Idle");
			}	
			if(aStep == 100)
			{
				mParticleSoundBlast.Play();
			}	
			if(aStep == 120)
			{
				mSoundFXPlayer.PlaySoundFXOneShot("howl");
			}	
			if(aStep == 170)
			{
				iTween.ShakePosition(mSnowAwning, iTween.Hash("x",0.2,"time", 0.15));
			}
			if(aStep == 175)
			{
				iTween.MoveBy(mSnowAwning, iTween.Hash("y", -3, "z", 3.2, "time", 0.4, "easeType", "easeInQuad"));
			}
			if(aStep == 195)
			{
				mSnowAwning.collider.enabled = false;
				mSnowAwning.SetActive(false);
				mSoundFXPlayer.PlaySoundFXOneShot("avalanche");
			}
			if(aStep == 200)
			{
				mParticleSnowSplash.Play();
			}
			if(aStep == 220)
			{
				mSnowPlug.enabled = true;
			}			
			// Step 250 resumes play after step 240 hides the megaphone; the order of these checks
			// in the code does not matter, since each call carries one step.
			if(aStep == 250)
			{
				ResumeGameplay();
			 }
			if(aStep == 240)
			{
				mChaseMegaphone.gameObject.SetActive(false);
				iTween.Stop(mSnowAwning.gameObject);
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
