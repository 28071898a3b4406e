/*
 * Plays numbered pull animations in order and shows snow particles and sound while they run.
 * AniComplete hides the effects and notifies listeners through aniCompleteSignal.
 */
using UnityEngine;
using strange.extensions.signal.impl;

public class ChaseMini2_MayorCar : MonoBehaviour
{
	public GameObject mSnowParticles;
	
	public Signal aniCompleteSignal = new Signal();
	
	private Animator mAnimation;
	private int mCurrentAnimationStep;
	
	void Start()
	{
		mAnimation = gameObject.GetComponent<Animator>();
	}
	
	public void PlayNextAnimation()
	{
		// The step counter starts at 0 and is incremented before use, so the first call plays
		// chaseMini_2_mayorCarPull_1.
		mCurrentAnimationStep++;
		mAnimation.Play("chaseMini_2_mayorCarPull_" + mCurrentAnimationStep);
		
		mSnowParticles.SetActive(true);
		audio.Play();
	}
	
	public void AniComplete()
	{
		mSnowParticles.SetActive(false);
		audio.Stop();
		
		aniCompleteSignal.Dispatch();
	}
}
