using UnityEngine;
using System.Collections;

/// <summary>
/// Chase mini_ level segment.
/// </summary>
public class ChaseMini_LevelSegment : UpdateableBehaviour 
{
	/// <summary>
	/// The m start location.
	/// </summary>
	public GameObject mStartLocation;
	/// <summary>
	/// The m leaving way point.
	/// </summary>
	public GameObject mLeavingWayPoint;
	/// <summary>
	/// The m camera position.
	/// </summary>
	public GameObject mCameraPosition;
	/// <summary>
	/// The trees.
	/// </summary>
	private ChaseMini_Tree[] trees;
	/// <summary>
	/// The m selected tree.
	/// </summary>
	ChaseMini_Tree mSelectedTree;
	/// <summary>
	/// The m correct tree.
	/// </summary>
	ChaseMini_Tree mCorrectTree;
	/// <summary>
	/// The m chase mini controller.
	/// </summary>
	private ChaseMini_Controller mChaseMiniController;
	/// <summary>
	/// The m sound FX player.
	/// </summary>
	PawPatrol_SoundFXPlayer mSoundFXPlayer;
	
	/// <summary>
	/// Constructor the specified aObject.
	/// </summary>
	/// <param name="aObject">A object.</param>
	public override void Constructor(Hashtable aObject) 
	{
		base.Constructor(aObject);
		
		mChaseMiniController = aObject["chasemini_controller"] as ChaseMini_Controller;	
		
		mSoundFXPlayer = aObject["soundFX"] as PawPatrol_SoundFXPlayer;

		// Child trees are collected in hierarchy order, and that order decides which index is
		// correct.
		trees = gameObject.GetComponentsInChildren<ChaseMini_Tree>();

		// Random.Range with integer bounds excludes the upper bound, so one of the first three
		// trees becomes correct. With fewer than three trees, no tree may be marked correct.
		int randIndex = Random.Range(0,3);
		
		// The shared table is reused by each segment in turn, so this entry points to this segment
		// only while its trees are being constructed.
		if(aObject["level_segment"] != null)
		{
			aObject["level_segment"] = this;
		}
		else
		{
			aObject.Add("level_segment", this);
		}
		
		for(int i = 0; i < trees.Length; i++)
		{
			// Each tree reads "level_segment" from the shared table here, so the entry must be set
			// before this loop.
			trees[i].Constructor(aObject);
			
			trees[i].mIsCorrect = (i == randIndex);
			
			if(trees[i].mIsCorrect)
			{
				mCorrectTree = trees[i];
			}
		}
		
	}
	
	public void TreePressed(ChaseMini_Tree aTree)
	{
		if(mChaseMiniController.GetChaseMiniStateType() == ChaseMini_Controller.ChaseMiniStateType.WaitingForTreeClick)
		{
			mSelectedTree = aTree;
			
			mChaseMiniController.TreeClicked(this, aTree);
		}
	}
	
	/// <summary>
	/// These methods assume a tree has been pressed, since mSelectedTree stays null until then.
	/// </summary>
	public bool IsSelectedTreeCorrect()
	{
		return mSelectedTree.mIsCorrect;
	}

	public void PlayTreeAnimation()
	{
		mSelectedTree.PlayAnimation();
	}
	
	public ChaseMini_Tree GetSelectedTree()
	{
		return mSelectedTree;
	}
	
	public ChaseMini_Tree GetCorrectTree()
	{
		return mCorrectTree;
	}
}
