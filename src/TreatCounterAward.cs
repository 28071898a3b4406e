/*
 * Counts the level's collected treats up from zero on a label and reveals bronze, silver and gold
 * medals with particle bursts as the count reaches 80, 95 and 110. Start reads BONES_COLLECTED and
 * starts an iTween ValueTo that calls UpdateTreatCount as it runs. mCurrentlyDisplayedBadge
 * records which medal is showing, so each tier fires once and in order.
 */
using UnityEngine;
using System.Collections;
using strange.examples.asyncronous;


public class TreatCounterAward : MonoBehaviour 
{
	public UISprite[] mBoneMedalSprites;
	
	public UILabel mTreatCountLabel;
	
	public ParticleSystem mBonesplosionBronze;
	public ParticleSystem mBonesplosionSilver;
	public ParticleSystem mBonesplosionGold;
	
	private PawPatrol_BoneBadge mCurrentlyDisplayedBadge;

	private int mTreatsCollected;	
	private Vector3 mTreatCountLabelPosition;
 	
	// Use this for initialization
	void Start () 
	{
		mTreatsCollected = PawPatrol_Globals.BONES_COLLECTED;
		
		BeginTreatAnimation();
		
		mTreatCountLabelPosition = mTreatCountLabel.transform.position;
	}
	
	public void DetermineHighestEarnedBadge()
	{
		switch( PawPatrol_Globals.SELECTED_LEVEL)
		{
		case PawPatrol_Globals.SelectedLevel.Dock:
			mCurrentlyDisplayedBadge = PawPatrol_User.GetCurrentUser().GetPierBadge();
			break;
		case PawPatrol_Globals.SelectedLevel.Mountain:
			mCurrentlyDisplayedBadge = PawPatrol_User.GetCurrentUser().GetMountainBadge();
			break;
		case PawPatrol_Globals.SelectedLevel.Train:
			mCurrentlyDisplayedBadge = PawPatrol_User.GetCurrentUser().GetTrainBadge();
			break;
		case PawPatrol_Globals.SelectedLevel.Downtown:
			mCurrentlyDisplayedBadge = PawPatrol_User.GetCurrentUser().GetDowntownBadge();
			break;
		}
	}
	
	public void ShowBoneMedalBadge(PawPatrol_BoneBadge aBadgeType)
	{
		mCurrentlyDisplayedBadge = aBadgeType;
		for( int i = 0; i < mBoneMedalSprites.Length; i++)
		{
			mBoneMedalSprites[i].enabled = ( i == (int) aBadgeType);
		}
	}
	
	private void BeginTreatAnimation()
	{
		// Runs for 4 seconds after a 0.3 second delay with an ease-out curve, so the count rises
		// fast and then slows; iTween finds UpdateTreatCount by the name given for onUpdate.
		Hashtable hash = iTween.Hash( "from", 0, "to", mTreatsCollected , "time", 4, "easeType", "easeOutQuad", "delay", 0.3, "onUpdate", "UpdateTreatCount");
		iTween.ValueTo( this.gameObject, hash);
		ShowBoneMedalBadge( PawPatrol_BoneBadge.NONE);
	}
	
	private void UpdateTreatCount( int newCount)
	{
		
		mTreatCountLabel.text = newCount.ToString();
		// Only one tier can advance per call because of the else-if chain and the current-badge
		// checks. If the count jumps from 78 to 100, this call shows bronze and the next call,
		// still at or above 95, shows silver.
		if( newCount >= 80 && mCurrentlyDisplayedBadge == PawPatrol_BoneBadge.NONE)
		{	
			mTreatCountLabel.transform.position = mTreatCountLabelPosition;
			ShowBoneMedalBadge(PawPatrol_BoneBadge.BRONZE);
			mBonesplosionBronze.Play();
		}
		else if( newCount >= 95 && mCurrentlyDisplayedBadge == PawPatrol_BoneBadge.BRONZE)
		{
			ShowBoneMedalBadge(PawPatrol_BoneBadge.SILVER);
			mBonesplosionSilver.Play();
		}
		else if( newCount >= 110 && mCurrentlyDisplayedBadge == PawPatrol_BoneBadge.SILVER)
		{
			ShowBoneMedalBadge(PawPatrol_BoneBadge.GOLD);
			mBonesplosionGold.Play();
		}
	}
}
