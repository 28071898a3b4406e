/*
 * Plays named truck clips on the attached Animation and reports when a tracked clip ends.
 * PlayAnimation starts a clip, and FixedUpdate polls IsPlaying until it stops. AnimationComplete
 * then dispatches aniCompleteSignal and, for the dash and celebration clips, starts a follow-up
 * clip.
 */
using UnityEngine;
using strange.extensions.signal.impl;

public class ChaseMini2_Chase : MonoBehaviour
{
	private Animation mAnimation;
	private string mCurrentAnimation = string.Empty;
	/// <summary>
	/// Ticks FixedUpdate waits before polling, so a clip that was just started is not seen as
	/// already finished. The value keeps going down into negatives while nothing is tracked.
	/// </summary>
	private int mFrameDelayCount;
	
	public Signal aniCompleteSignal = new Signal();
	
	private void Start()
	{
		mAnimation = gameObject.GetComponent<Animation>();
		mAnimation.Play("Truck_Idle");
	}
	public void OperateDash()
	{
		PlayAnimation("Truck_Operate_Dash");
	}
	public void Celebrate()
	{
		PlayAnimation("Truck_Celebration");
	}
	
	public void LookAtCam()
	{
		PlayAnimation("Truck_Idle");
	}
	
	private void FixedUpdate()
	{
		if(mFrameDelayCount <= 0 && mCurrentAnimation != string.Empty )
		{
			if (!animation.IsPlaying(mCurrentAnimation))
				AnimationComplete();
		}
		else
		{
			mFrameDelayCount--;	
		}
	}
	
	private void PlayAnimation(string aniName)
	{
		mFrameDelayCount = 2;
		mAnimation.Play(aniName);
		mCurrentAnimation = aniName;
	}
	
	private void AnimationComplete()
	{
		if(mCurrentAnimation == "Truck_Operate_Dash")
		{
			aniCompleteSignal.Dispatch();
			PlayAnimation("Truck_Towing_Idle");
		}
		else if(mCurrentAnimation == "Truck_Celebration")
		{
			aniCompleteSignal.Dispatch();
			PlayAnimation("Truck_Tale_Wag");
		}
		else
		{
			aniCompleteSignal.Dispatch();
		}
		// This runs after the follow-up PlayAnimation, so the follow-up clip is left untracked and
		// never dispatches a completion.
		mCurrentAnimation = string.Empty;
	}
}
