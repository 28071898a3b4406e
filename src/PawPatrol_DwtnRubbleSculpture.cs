/*
 * A clickable achievement whose drill, ice-chip and snow effects stay hidden until claimed;
 * claiming shows and plays them with the sculpture animations, holds gameplay for 200 steps, and
 * hides the drill object after five seconds.
 */
using System.Collections;
using UnityEngine;

public class PawPatrol_DwtnRubbleSculpture : PawPatrol_ClickableAchievement
{
	public Animation mRubbleAnimation;
	public Animator mRubbleDrillAnimation;
	public Animator IceBlockAnimated;
	public ParticleSystem IceChips;
	public ParticleSystem SnowSplosion;

	public GameObject mRubbleDrill;
	
	protected override void OnStart()
	{
		// The base OnStart puts the object on the clickables layer before its effects are hidden.
		base.OnStart();
		mRubbleDrillAnimation.gameObject.SetActive(false);
		IceChips.gameObject.SetActive(false);
		SnowSplosion.gameObject.SetActive(false);
	}
	
	protected override void DoAnimation()
	{
		mSoundFXPlayer.PlaySoundFX("rubble", true, false);
		mRubbleAnimation.Play("SnowSculpture");
		// Each effect object is activated before Play is called on it, because Play does nothing
		// visible on an inactive object.
		mRubbleDrillAnimation.gameObject.SetActive(true);
		mRubbleDrillAnimation.enabled = true;
		mRubbleAnimation.enabled = true;
		mRubbleDrillAnimation.Play("SnowSculpture");
		// The ice block is driven through its "IceBlock" Animator parameter, not by playing a
		// state directly.
		IceBlockAnimated.SetBool("IceBlock", true);
		IceChips.gameObject.SetActive(true);
		IceChips.Play();
		SnowSplosion.gameObject.SetActive(true);
		SnowSplosion.Play();
		
		mGameplayController.EnterWatchingAnimationState(200);
		// The 5f argument is passed to HideRubbleDrill as its delay in seconds.
		StartCoroutine("HideRubbleDrill", 5f);
	}
	IEnumerator HideRubbleDrill(float delayTime) 
	{
		yield return new WaitForSeconds(delayTime);
		// This hides mRubbleDrill, a separate field from the drill Animator that DoAnimation
		// activated.
		mRubbleDrill.SetActive (false);
	}
}
