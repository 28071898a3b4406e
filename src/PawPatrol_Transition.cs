/*
 * Runs a screen wipe: TransitionIn or TransitionOut turns the camera on and plays mTransition, and
 * OnTransitionComplete runs the matching finish step, then dispatches signalTransitionComplete
 * with whether it was an in-wipe. mTransitioningIn starts true and only TransitionOut sets it
 * false, so every completion after a TransitionOut counts as an out-wipe.
 */
using UnityEngine;
using strange.extensions.signal.impl;

public class PawPatrol_Transition : MonoBehaviour
{
	public Camera mCamera;
	
	public Texture mTransitionOutTexture;
	
	public EMTransition mTransition;
	public Signal<bool> signalTransitionComplete = new Signal<bool>();
	
	private bool mTransitioningIn = true;
	
	public void TransitionIn()
	{
		mCamera.enabled = true;
		mTransition.Play();
	}
	
	public void OnTransitionComplete()
	{
		if(mTransitioningIn)
		{
			TransitionInComplete();
		}
		else
		{
			TransitionOutComplete();
		}
		
		signalTransitionComplete.Dispatch(mTransitioningIn);
	}
	
	public void TransitionInComplete()
	{
		mCamera.enabled = false;
		
		// After the in-wipe, this swaps in the out texture and flips the curve, so the next Play
		// uses them.
		renderer.material.SetTexture("_MainTex",mTransitionOutTexture);
		
		mTransition.SetFlipCurve();
	}
	
	public void TransitionOut()
	{
		mCamera.enabled = true;
		mTransitioningIn = false;
		mTransition.Play();
	}
	
	public void TransitionOutComplete()
	{
	}
}
