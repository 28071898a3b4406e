using UnityEngine;
using System.Collections;

/// <summary>
/// Chase mini_ tree.
/// </summary>
public class ChaseMini_Tree : PawPatrol_ClickableObject 
{
	/// <summary>
	/// The m is correct.
	/// </summary>
	public bool 				mIsCorrect;
	/// <summary>
	/// The m level segment.
	/// </summary>
	private ChaseMini_LevelSegment mLevelSegment;
	/// <summary>
	/// The m clue clips.
	/// </summary>
	public string[]				mClueClips;
	/// <summary>
	/// The m animation.
	/// </summary>
	public Animation mAnimation;
	/// <summary>
	/// The m apple locations.
	/// </summary>
	public GameObject[] mAppleLocations;
	/// <summary>
	/// The m camera target.
	/// </summary>
	public GameObject mCameraTarget;
	/// <summary>
	/// Constructor the specified aObject.
	/// </summary>
	/// <param name="aObject">A object.</param>
	public override void Constructor(Hashtable aObject)
	{
		base.Constructor(aObject);
		
		// The segment reference is captured now, because the shared table's entry is overwritten
		// by the next segment.
		mLevelSegment = aObject["level_segment"] as ChaseMini_LevelSegment;
		
		// The tree is put on the clickables layer so presses can reach it.
		PawPatrol_Utils.SetLayerRecursively(gameObject, PawPatrol_Layers.CLICKABLES_LAYER);
	}
	
	/// <summary>
	/// Ons the press.
	/// </summary>
	/// <param name="isDown">If set to <c>true</c> is down.</param>
	private void OnPress(bool isDown)
	{
		// Only the press-down acts; the release is ignored.
		if (isDown)
		{
			mLevelSegment.TreePressed(this);
		} 
	}
	/// <summary>
	/// Plays the animation.
	/// </summary>
	public void PlayAnimation()
	{
		mAnimation.Play();
	}
	
}
