/*
 * Shows one level's six achievement badges and its bone medal on an awards page. The level comes
 * from mLevelType, and UpdateBadgeData, run once from Start and callable again, asks the current
 * user for each achievement and for the level's medal. Each award enum's value is the index used
 * in both mBadgesOff and mBadgesOn, so the sprites in the two arrays must be ordered to match.
 */
using UnityEngine;

public class AwardsPanelLevel : MonoBehaviour 
{
	/// <summary>
	/// Values 0 to 5 are indices into mBadgesOff and mBadgesOn; renumbering them changes which
	/// sprite pair a badge controls.
	/// </summary>
	public enum BayAwards
	{
		PIER_WITH_ROCKY=0,
		PIER_MARSHALL=1,
		PIER_WITH_ZUMA=2,
		PIER_WALLY=3,
		PIER_TURTLES=4,
		PIER_CAPTAIN=5
	}
	
	public enum MountainAwards
	{
		MTN_WITH_RUBBLE=0,
		MTN_MARSHALL=1,
		MTN_WITH_SKYE=2,
		MTN_MAYOR=3,
		MTN_CHICKALETTA=4,
		MTN_SNOW_MONSTER=5
	}
	
	public enum TrainAwards
	{
		TRAIN_WITH_CHASE=0,
		TRAIN_KATIE=1,
		TRAIN_WITH_MARSHALL=2,
		TRAIN_GARBIE=3,
		TRAIN_WHISTLE=4,
		TRAIN_BOOGIE_CAR=5
	}
	
	public enum DowntownAwards
	{
		DWTN_WITH_CHASE=0,
		DWTN_ROBOPUP=1,
		DWTN_WITH_EVEREST=2,
		DWTN_MARSHALL=3,
		DWTN_CALI=4,
		DWTN_RUBBLE=5
	}

	public PawPatrol_Globals.SelectedLevel mLevelType;
	
	/// <summary>
	/// Indexed by the integer value of the bone badge; the matching sprite is the only one left
	/// enabled.
	/// </summary>
	public UISprite[] mBoneMedalSprites;
	/// <summary>
	/// Earned and unearned sprites for the same badge share an index, and each array needs at least
	/// six entries for the calls below.
	/// </summary>
	public UISprite[] mBadgesOff;
	public UISprite[] mBadgesOn;

	// Use this for initialization
	void Start () 
	{
		UpdateBadgeData();
	}
	
	public void UpdateBadgeData()
	{
		// A level with no case here leaves every sprite as it was.
		switch( mLevelType )
		{
		case PawPatrol_Globals.SelectedLevel.Dock:
			SetBadgeStatus( (int) BayAwards.PIER_WITH_ROCKY, PawPatrol_User.GetCurrentUser().HasAchievement( PawPatrol_Achievement.PIER_WITH_ROCKY));
			SetBadgeStatus( (int) BayAwards.PIER_MARSHALL, PawPatrol_User.GetCurrentUser().HasAchievement( PawPatrol_Achievement.PIER_MARSHALL));
			SetBadgeStatus( (int) BayAwards.PIER_WITH_ZUMA, PawPatrol_User.GetCurrentUser().HasAchievement( PawPatrol_Achievement.PIER_WITH_ZUMA));
			SetBadgeStatus( (int) BayAwards.PIER_WALLY, PawPatrol_User.GetCurrentUser().HasAchievement( PawPatrol_Achievement.PIER_WALLY));
			SetBadgeStatus( (int) BayAwards.PIER_TURTLES, PawPatrol_User.GetCurrentUser().HasAchievement( PawPatrol_Achievement.PIER_TURTLES));
			SetBadgeStatus( (int) BayAwards.PIER_CAPTAIN, PawPatrol_User.GetCurrentUser().HasAchievement( PawPatrol_Achievement.PIER_CAPTAIN));
			SetBoneMedalBadge( PawPatrol_User.GetCurrentUser().GetPierBadge());
			
			break;
		case PawPatrol_Globals.SelectedLevel.Mountain:
			SetBadgeStatus( (int) MountainAwards.MTN_WITH_RUBBLE, PawPatrol_User.GetCurrentUser().HasAchievement( PawPatrol_Achievement.MTN_WITH_RUBBLE));
			SetBadgeStatus( (int) MountainAwards.MTN_MARSHALL, PawPatrol_User.GetCurrentUser().HasAchievement( PawPatrol_Achievement.MTN_MARSHALL));
			SetBadgeStatus( (int) MountainAwards.MTN_WITH_SKYE, PawPatrol_User.GetCurrentUser().HasAchievement( PawPatrol_Achievement.MTN_WITH_SKYE));
			SetBadgeStatus( (int) MountainAwards.MTN_MAYOR, PawPatrol_User.GetCurrentUser().HasAchievement( PawPatrol_Achievement.MTN_MAYOR));
			SetBadgeStatus( (int) MountainAwards.MTN_CHICKALETTA, PawPatrol_User.GetCurrentUser().HasAchievement( PawPatrol_Achievement.MTN_CHICKALETTA));
			SetBadgeStatus( (int) MountainAwards.MTN_SNOW_MONSTER, PawPatrol_User.GetCurrentUser().HasAchievement( PawPatrol_Achievement.MTN_SNOW_MONSTER));
			SetBoneMedalBadge( PawPatrol_User.GetCurrentUser().GetMountainBadge());
			
			break;
		case PawPatrol_Globals.SelectedLevel.Downtown:
			SetBadgeStatus( (int) DowntownAwards.DWTN_WITH_CHASE, PawPatrol_User.GetCurrentUser().HasAchievement( PawPatrol_Achievement.DWTN_WITH_CHASE));
			SetBadgeStatus( (int) DowntownAwards.DWTN_WITH_EVEREST, PawPatrol_User.GetCurrentUser().HasAchievement( PawPatrol_Achievement.DWTN_WITH_EVEREST));
		    // Set out of enum order, which makes no difference because each call addresses its own
		    // index.
		    SetBadgeStatus( (int) DowntownAwards.DWTN_ROBOPUP, PawPatrol_User.GetCurrentUser().HasAchievement( PawPatrol_Achievement.DWTN_ROBOPUP));	
			
			SetBadgeStatus( (int) DowntownAwards.DWTN_MARSHALL, PawPatrol_User.GetCurrentUser().HasAchievement( PawPatrol_Achievement.DWTN_MARSHALL));
			SetBadgeStatus( (int) DowntownAwards.DWTN_CALI, PawPatrol_User.GetCurrentUser().HasAchievement( PawPatrol_Achievement.DWTN_CALI));
			SetBadgeStatus( (int) DowntownAwards.DWTN_RUBBLE, PawPatrol_User.GetCurrentUser().HasAchievement( PawPatrol_Achievement.DWTN_RUBBLE));
			SetBoneMedalBadge( PawPatrol_User.GetCurrentUser().GetDowntownBadge());
			
			break;
		case PawPatrol_Globals.SelectedLevel.Train:
		    // Logs the same flag that is passed for the first train badge below.
		    Debug.Log ( PawPatrol_User.GetCurrentUser().HasAchievement( PawPatrol_Achievement.TRAIN_WITH_CHASE) );
		    
			SetBadgeStatus( (int) TrainAwards.TRAIN_WITH_CHASE, PawPatrol_User.GetCurrentUser().HasAchievement( PawPatrol_Achievement.TRAIN_WITH_CHASE));
			SetBadgeStatus( (int) TrainAwards.TRAIN_KATIE, PawPatrol_User.GetCurrentUser().HasAchievement( PawPatrol_Achievement.TRAIN_KATIE));
			SetBadgeStatus( (int) TrainAwards.TRAIN_WITH_MARSHALL, PawPatrol_User.GetCurrentUser().HasAchievement( PawPatrol_Achievement.TRAIN_WITH_MARSHALL));
			SetBadgeStatus( (int) TrainAwards.TRAIN_GARBIE, PawPatrol_User.GetCurrentUser().HasAchievement( PawPatrol_Achievement.TRAIN_GARBIE));
			SetBadgeStatus( (int) TrainAwards.TRAIN_WHISTLE, PawPatrol_User.GetCurrentUser().HasAchievement( PawPatrol_Achievement.TRAIN_WHISTLE));
			SetBadgeStatus( (int) TrainAwards.TRAIN_BOOGIE_CAR, PawPatrol_User.GetCurrentUser().HasAchievement( PawPatrol_Achievement.TRAIN_BOOGIE_CAR));
			SetBoneMedalBadge( PawPatrol_User.GetCurrentUser().GetTrainBadge());
			
			break;
		}
	}
	
	public void Show()
	{
		// Toggles only this component's enabled flag; the sprites and the GameObject keep their
		// own state.
		this.enabled = true;
	}
	
	public void Hide()
	{
		this.enabled = false;
	}
	
	public void SetBoneMedalBadge( PawPatrol_BoneBadge aBadgeType)
	{
		if( mBoneMedalSprites.Length == 0)
		{
			return;
		}
		
		// Enables at most one sprite: index i is on only when it equals the badge value. A value
		// of 2 lights mBoneMedalSprites[2], and a value outside the array's range turns all of
		// them off.
		for( int i = 0; i < mBoneMedalSprites.Length; i++)
		{
			mBoneMedalSprites[i].enabled = ( i == (int) aBadgeType);
		}
	}
	
	public void SetBadgeStatus( int aBadgeIndex, bool aIsEarned)
	{
		// Exactly one of the pair is enabled: an earned badge shows its on sprite, an unearned one
		// its off sprite. An index at or past either array's length throws.
		mBadgesOff[aBadgeIndex].enabled = !aIsEarned;
		mBadgesOn[aBadgeIndex].enabled = aIsEarned;
	}
}
