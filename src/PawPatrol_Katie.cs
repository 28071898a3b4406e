/*
 * A clickable achievement that throws treats. Constructor sets up the Idle and Throw texture
 * animations, hides every bone in mBones and marks them as not counting toward awards. DoAnimation
 * plays Throw with a sound, enters the watching state, and tweens the bones into a row near the
 * lead pup.
 */
using UnityEngine;
using System.Collections;

public class PawPatrol_Katie : PawPatrol_ClickableAchievement
{
	public AnimatedTextureExtendedUV mAnimatedTexture;
	bool animDidPlay = false;

	public Collectable_Bone[] mBones;

	public 
	override void Constructor( Hashtable aObject )
	{
		base.Constructor( aObject );
		mAnimatedTexture.fps = 25;
		mAnimatedTexture.rowCount = 6;
		mAnimatedTexture.colCount = 6;		
		mAnimatedTexture.AddAnimation("Idle",0,0,9,true, string.Empty);
		mAnimatedTexture.AddAnimation("Throw",1,3,25,false, "Idle");
		mAnimatedTexture.PlayAnimation("Idle");
		for (int i = 0; i < mBones.Length; i++)
		{
			PawPatrol_Utils.SetLayerRecursively( mBones[i].gameObject, PawPatrol_Layers.NO_RENDER );
			// These bones still report through BoneCollected when touched, but they pass false for
			// awards.
			mBones[i].mCountTowardsAwards = false;
		}


	}

	protected 
	override void DoAnimation()
	{
		mSoundFXPlayer.PlaySoundFX( "katie", true, false );
		mAnimatedTexture.PlayAnimation("Throw");
		mGameplayController.EnterWatchingAnimationState( 60 );
		ThrowTreats();
	}

	private void ThrowTreats()
	{
		// mBones must hold at least one bone. If the pup is already past the first bone's x, the
		// row starts 2 beyond the pup (pup at 12 and bone at 10 gives 14); otherwise it starts at
		// the bone's own x.
		float startX = (mLeadPup.transform.position.x > mBones[0].transform.position.x ) ? mLeadPup.transform.position.x + 2 : mBones[0].transform.position.x;
		for (int i = 0; i < mBones.Length;i++ )
		{	
			// Moving the bones back to layer 0 (Default) undoes the hiding done in Constructor.
			PawPatrol_Utils.SetLayerRecursively( mBones[i].gameObject, 0 );
			Hashtable tweenProps = new Hashtable();
			// Treats line up 0.6 apart, for example startX 10 gives 10, 10.6, 11.2 and so on, at
			// height 1 and depth -2.2.
			tweenProps.Add("position", new Vector3( startX + i * 0.6f, 1, -2.2f ));
			// The one table is passed to both MoveTo and ScaleTo, so both take 1.5 s.
			tweenProps.Add("scale", new Vector3( 5, 5, 5 ));
			tweenProps.Add("time", 1.5f);
			iTween.MoveTo(mBones[i].gameObject, tweenProps);
			iTween.ScaleTo(mBones[i].gameObject, tweenProps);
		}
	}
}
