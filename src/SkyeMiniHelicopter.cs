/*
 * Drives the helicopter model: it plays animations with a suffix chosen by its facing, replays the
 * current animation when the facing changes, tweens the helicopter to a target and signals when
 * the move completes, and forwards clicks to the controller. Constructor must run before any
 * MoveTo finishes, because it creates the moveComplete signal.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.signal.impl;

public class SkyeMiniHelicopter : UpdateableBehaviour
{
	public GameObject mClawLocation;
	
	public Signal moveComplete;
	protected SkyeMini_Controller mSkyeMiniController;
	
	public SkyeMini_Debris mCarryingDebris;
    public Animation mAnimation;				// for character animation

	public bool facingRight = false;
	private string mCurAnimation;
	private float mCurAnimationSpeed;
	
	public SkyeMiniHelicopter()
	{
	}

    // Use this for initialization
    public override void Constructor(Hashtable aObject)
    {
		base.Constructor(aObject);
		

	mSkyeMiniController = aObject["skyemini_controller"] as SkyeMini_Controller;
	
	moveComplete = new Signal();
    }
	
	void Update()
	{
		// transform.rotation.y is the quaternion component, not an angle; when it crosses 0.5
		// against the stored facing, replaying picks the other variant.
		if (facingRight == true && transform.rotation.y > 0.5f)
		{
			PlayAnimation(mCurAnimation, mCurAnimationSpeed);
		}
		
		if (facingRight == false && transform.rotation.y < 0.5f && mCurAnimation != null)
		{
			PlayAnimation(mCurAnimation, mCurAnimationSpeed);
		}
	}
		
	public void Clicked()
	{
		mSkyeMiniController.HelicopterClicked();
	}
	
	
	public void PlayAnimation(string aAnimation, float aSpeed)
	{
	
        string anim = aAnimation;
		mCurAnimation = aAnimation;
		mCurAnimationSpeed = aSpeed;



		// Below 0.5 the helicopter counts as facing right and the '_2' variant plays; mAnimation
		// needs a clip with that exact name for the speed lookup.
		if (transform.rotation.y < 0.5f)
		{
			anim += "_2";
			facingRight = true;
		}
		else
		{
			facingRight = false;
		}
		
        mAnimation.Play(anim);
		mAnimation[anim].speed = aSpeed;

	}
	
	public void MoveTo (Transform toTransform, float time = 2.0f)
	{
		// Only x and z are tweened; iTween calls MoveToComplete by message when the move is done.
		iTween.MoveTo(gameObject, iTween.Hash("x", toTransform.position.x, "z", toTransform.position.z, "time", time, "easetype", iTween.EaseType.easeInOutQuad, "oncomplete", "MoveToComplete"));	
	}
	
	public void MoveToComplete()
	{
		moveComplete.Dispatch();
	}
	
}
