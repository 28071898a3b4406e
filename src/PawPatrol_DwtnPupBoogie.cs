/*
 * A ground object that plays the pup boogie clip through the object's AudioSource the first time
 * the pup lands or runs on it.
 */
using System.Collections;
using UnityEngine;

public class PawPatrol_DwtnPupBoogie : PawPatrol_GroundObject 
{

	public Animation mAnim;
	public AudioClip pupBoogie;
	private bool animDidPlay = false;

	public override void LandedOn(Level aLevel)
	{
		DoAnimation();	
	}
	
	public override void RunOn(Level aLevel)
	{
		DoAnimation();
	}
	
	private void DoAnimation()
	{
		// animDidPlay is never reset, so the clip is set and played at most once per instance.
		if (animDidPlay)
			return;
		animDidPlay = true;
		StartCoroutine(WaitToPlay());
	}
	
	IEnumerator WaitToPlay()
	{
		yield return new WaitForSeconds(0.0f);
		// The clip is assigned just before Play, replacing whatever clip the source had.
		audio.clip = pupBoogie;
		audio.Play();
	}
	
}
