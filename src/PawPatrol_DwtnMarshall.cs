/*
 * When the achievement is claimed, this plays a sound, optional particles and an ice-slip clip,
 * holds gameplay for 120 steps, then plays a voice line after a delay.
 */
using System.Collections;
using UnityEngine;

public class PawPatrol_DwtnMarshall : PawPatrol_ClickableAchievement
{
	public Animation mMarshallAnim;
	public ParticleSystem marshallParticles;
	
	protected override void DoAnimation()
	{
		mSoundFXPlayer.PlaySoundFX("marshall", true, false);

		// Missing particles only log a message; the rest of the animation still runs.
		if(marshallParticles != null) marshallParticles.Play();
		else Debug.Log("PawPatrol_DwtnMarshall - marshallParticles are null. Make sure to drag them onto this class from the Editor.");

		mMarshallAnim.Play("Ice_Slip");
		mGameplayController.EnterWatchingAnimationState(120);
		// The coroutine is started by name, so it must match the method name below.
		StartCoroutine("PlayMarshallVO");
	}

	IEnumerator PlayMarshallVO() 
	{
		yield return new WaitForSeconds(3.1f);	// to sync with animation start
		mSoundFXPlayer.PlaySoundFX("marshall_ok", false, false);
	}
}
