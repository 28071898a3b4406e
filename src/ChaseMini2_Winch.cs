/*
 * Makes the winch a draggable object that snaps back to its start when released and locks onto the
 * object named WinchDropTarget when dragged into it while pressed. On attach it stops dragging,
 * plays its sound and the target's particle burst, hides the tutorial hand, dispatches
 * winchAttachedSignal and unhooks its drag listeners. Update destroys the burst once it has
 * finished.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using ParticlePlayground;

public class ChaseMini2_Winch : MonoBehaviour
{
	public PlaygroundParticlesC		mWinchGrabParticleHint;
	public Signal					winchAttachedSignal = new Signal();

	protected bool					mAttached = false;
	protected Vector3				mWinchStartPosition;
	protected UIDragObject			mDragObject;
	protected ParticleSystem		mParticleBurst = null;
	protected ChaseMini2_TutorialHand tutorialHand;

	// Use this for initialization
	void Start() 
	{
		tutorialHand = GameObject.Find("TutorialHand").GetComponent<ChaseMini2_TutorialHand>();
		mWinchStartPosition = gameObject.transform.position;

		mDragObject = gameObject.GetComponent<UIDragObject>();
		mDragObject.dragReleaseSignal.AddListener(WinchReleased);
		mDragObject.dragStartSignal.AddListener(HideParticleHint);
	}

	void OnTriggerEnter(Collider other)
	{
		// Ignoring triggers after attaching or while the winch is not pressed means a winch that
		// is tweening home cannot attach on the way.
		if (mAttached || mDragObject.mPressed == false)
		{
			return;
		}

		if (other.gameObject.name == "WinchDropTarget")
		{
			WinchConnected(other.gameObject);
		}
	}

	public void ShowTutorialHand()
	{
		tutorialHand.GrabWinch();
	}

	public void ShowParticleHint()
	{

	}

	public void HideParticleHint()
	{
	}

	void WinchConnected(GameObject winchDropTarget)
	{
		mAttached = true;
		tutorialHand.SkipTutorial();

		//disable dragging completely
		var drag = gameObject.GetComponent<UIDragObject>();
		drag.enabled = false;
		gameObject.GetComponent<AudioSource>().Play();

		mParticleBurst = winchDropTarget.GetComponentInChildren<ParticleSystem>();
		mParticleBurst.Play();
		HideParticleHint();

		gameObject.transform.position = winchDropTarget.transform.position;

		winchAttachedSignal.Dispatch();

		// Removing the release listener stops a later drag release from tweening the attached
		// winch back to its start.
		mDragObject.dragReleaseSignal.RemoveListener(WinchReleased);
		mDragObject.dragStartSignal.RemoveListener(HideParticleHint);
	}

	public void WinchReleased() 
	{
		// Tweens back to the recorded start over 0.3 s and calls ShowParticleHint on this object
		// when it arrives.
		iTween.MoveTo(
			gameObject,
			iTween.Hash("x", mWinchStartPosition.x,
            "y", mWinchStartPosition.y,
            "z", mWinchStartPosition.z,
            "easeType", "easeInOutQuad",
            "time", 0.3,
            "oncomplete", "ShowParticleHint"
           ));
    }

	void Update()
	{
		if(mParticleBurst != null && !mParticleBurst.IsAlive())
		{
			Destroy(mParticleBurst.gameObject);
		}
	}

	public void DestroyParticleBurst()
	{
		if(mParticleBurst != null)
			Destroy(mParticleBurst.gameObject);
	}
}
