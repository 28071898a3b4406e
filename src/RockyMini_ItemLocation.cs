/*
 * A spot in the water that holds one floating object at a time and owns the splash and ripple
 * effects for it.
 */
using UnityEngine;
using System.Collections;


public class RockyMini_ItemLocation : MonoBehaviour 
{
	public RockyMini_Object mCurObject;
	public ParticleSystem mSplash;
	public ParticleSystem mRipples;
 	/// <summary>
 	/// The controller clears this on one random location after filling it, so its setup loop skips
 	/// that spot.
 	/// </summary>
 	public bool hasTrash = true; 
	public int mObjectIndex;
	
	public PawPatrol_SoundFXPlayer mSoundFXPlayer;
	
	private void Start()
	{	
		mObjectIndex = 0;
	}
	

	public void NextObject()
	{
	}
	
	public void StartRipples()
	{
		mRipples.Play();
	}
	
	public void CurrentItemGrabbed()
	{
	}
	
	/// <summary>
	/// Places the object two units below this spot and tweens it up to 0.1 below over 1.5 to 2
	/// seconds with an overshoot. iTween sends CheckYLocation on each update and ObjectInPosition
	/// at the end to the object.
	/// </summary>
	public void AddObject(RockyMini_Object aObject)
	{
		aObject.mItemLocation = this;

		//set start position below...
		aObject.transform.position = new Vector3(transform.position.x, transform.position.y-2, transform.position.z);
		
		Hashtable lArgs = new Hashtable();
		lArgs.Add("position"	, transform.position - new Vector3(0,0.1f,0));
		lArgs.Add("time"		, 1.5f + Random.Range(0.0f, 0.5f));
		lArgs.Add("oncomplete"	, "ObjectInPosition");
		lArgs.Add("onupdate"	, "CheckYLocation");
		lArgs.Add("EaseType"	, "easeOutBack");
		iTween.MoveTo(aObject.gameObject, lArgs);
		
		mCurObject = aObject;
	}
	
}
