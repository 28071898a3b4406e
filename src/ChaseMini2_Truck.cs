/*
 * Sets up the truck's winch so it starts hidden and cannot be dragged. EnableWinch then turns on
 * dragging and rendering, starts the hint and tutorial hand, and passes the winch's one-time
 * attach signal on through this class's own winchAttachedSignal. ShowWinch only fires the animator
 * trigger, so callers decide when EnableWinch follows.
 */
using UnityEngine;
using strange.extensions.signal.impl;

public class ChaseMini2_Truck : MonoBehaviour
{
	public Signal winchAttachedSignal = new Signal();

	private Animator 				mTruckAnimator;
	private GameObject              mWinchContainer;
	private ChaseMini2_Winch		mWinch;
	private GameObject				mTruckLights;

	void Start()
	{
		mTruckAnimator = gameObject.GetComponent<Animator>();

		mWinchContainer = GameObject.Find("WinchContainer");
		mTruckLights = GameObject.Find("TruckLights");

		// Start must run before EnableWinch or ShowWinchTutorial, because both use mWinch and
		// mWinchContainer, which are found here.
		mWinch = mWinchContainer.GetComponent<ChaseMini2_Winch>();

		var dragObject = mWinchContainer.GetComponent<UIDragObject>();
        dragObject.enabled = false;

		mWinchContainer.GetComponentInChildren<Renderer>().enabled = false;

		ShowTruckLights(false);
	}

	public void ShowWinch()
	{
		mTruckAnimator.SetTrigger("ShowWinch");
	}

	public void EnableWinch()
	{
		var dragObject = mWinchContainer.GetComponent<UIDragObject>();
        dragObject.enabled = true;
		mWinchContainer.GetComponentInChildren<Renderer>().enabled = true;
		mWinch.winchAttachedSignal.AddOnce(WinchAttached);
		ShowWinchTutorial();
	}

	public void ShowWinchTutorial()
	{
		mWinch.ShowParticleHint();
		mWinch.ShowTutorialHand();
	}

	void WinchAttached()
	{
		winchAttachedSignal.Dispatch();
	}

	public void ShowTruckLights(bool lightsOn)
	{
		NGUITools.SetActiveChildren(mTruckLights, lightsOn);
	}
}
