/*
 * Tracks which of 24 achievements a player has unlocked, grouped into train, mountain, downtown
 * and pier sets, plus one bone badge level per set. State is either created fresh, with everything
 * locked and badges at value 0, or rebuilt from a parsed JSON node. ToJson writes it back under
 * the same keys, so saving and loading round-trip. GotAchievement unlocks an entry and records
 * first-time unlocks in a separate list, which callers read with HasAchievementNew and reset with
 * ClearNewAchievements; that list is never saved. The badge setters only raise a badge and never
 * lower it.
 */
using System.Collections.Generic;
using SimpleJSON;

public class PawPatrol_AchievementManager
{
	/// <summary>
	/// Unlock flag per achievement. Both constructors add every key, so HasAchievement and
	/// GotAchievement can index it directly for these 24 values.
	/// </summary>
	private Dictionary<PawPatrol_Achievement, bool> mAchievements;
	/// <summary>
	/// Achievements unlocked since the last ClearNewAchievements, in unlock order; each appears at
	/// most once per locked-to-unlocked change.
	/// </summary>
	private List<PawPatrol_Achievement> mNewAchievements;
	/// <summary>
	/// Badge levels are compared by their underlying enum values in the setters and serialized as
	/// integers.
	/// </summary>
	private PawPatrol_BoneBadge mTrainBadge;
	private PawPatrol_BoneBadge mMountainBadge;
	private PawPatrol_BoneBadge mPierBadge;
	private PawPatrol_BoneBadge mDowntownBadge;
	
	/// <summary>
	/// Starts a profile with nothing unlocked; the badge fields keep their default underlying value
	/// of 0.
	/// </summary>
	public PawPatrol_AchievementManager()
	{
		mAchievements = new Dictionary<PawPatrol_Achievement, bool>();
		mAchievements.Add(PawPatrol_Achievement.TRAIN_GARBIE, false);
		mAchievements.Add(PawPatrol_Achievement.TRAIN_WHISTLE, false);
		mAchievements.Add(PawPatrol_Achievement.TRAIN_KATIE, false);
		mAchievements.Add(PawPatrol_Achievement.TRAIN_BOOGIE_CAR, false);
		mAchievements.Add(PawPatrol_Achievement.TRAIN_WITH_CHASE, false);
		mAchievements.Add(PawPatrol_Achievement.TRAIN_WITH_MARSHALL, false);
		
		mAchievements.Add(PawPatrol_Achievement.MTN_CHICKALETTA, false);
		mAchievements.Add(PawPatrol_Achievement.MTN_MAYOR, false);
		mAchievements.Add(PawPatrol_Achievement.MTN_SNOW_MONSTER, false);
		mAchievements.Add(PawPatrol_Achievement.MTN_MARSHALL, false);
		mAchievements.Add(PawPatrol_Achievement.MTN_WITH_RUBBLE, false);
		mAchievements.Add(PawPatrol_Achievement.MTN_WITH_SKYE, false);
		
		mAchievements.Add(PawPatrol_Achievement.DWTN_WITH_CHASE, false);
		mAchievements.Add(PawPatrol_Achievement.DWTN_WITH_EVEREST, false);
		mAchievements.Add(PawPatrol_Achievement.DWTN_ROBOPUP, false);
		mAchievements.Add(PawPatrol_Achievement.DWTN_MARSHALL, false);
		mAchievements.Add(PawPatrol_Achievement.DWTN_CALI, false);
		mAchievements.Add(PawPatrol_Achievement.DWTN_RUBBLE, false);
		
		mAchievements.Add(PawPatrol_Achievement.PIER_WALLY, false);
		mAchievements.Add(PawPatrol_Achievement.PIER_CAPTAIN, false);
		mAchievements.Add(PawPatrol_Achievement.PIER_TURTLES, false);
		mAchievements.Add(PawPatrol_Achievement.PIER_MARSHALL, false);
		mAchievements.Add(PawPatrol_Achievement.PIER_WITH_ROCKY, false);
		mAchievements.Add(PawPatrol_Achievement.PIER_WITH_ZUMA, false);
		
		mNewAchievements = new List<PawPatrol_Achievement>();
	}
	
	/// <summary>
	/// Rebuilds state from the object ToJson produced. bool.Parse accepts the "True"/"False" text
	/// written there, ignoring case, and throws FormatException on any other text.
	/// </summary>
	public PawPatrol_AchievementManager(JSONNode aNode)
	{
		mAchievements = new Dictionary<PawPatrol_Achievement, bool>();
		mAchievements.Add(PawPatrol_Achievement.TRAIN_GARBIE, bool.Parse(aNode["TRAIN_GARBIE"]));
		mAchievements.Add(PawPatrol_Achievement.TRAIN_WHISTLE, bool.Parse(aNode["TRAIN_WHISTLE"]));
		mAchievements.Add(PawPatrol_Achievement.TRAIN_KATIE, bool.Parse(aNode["TRAIN_KATIE"]));
		mAchievements.Add(PawPatrol_Achievement.TRAIN_BOOGIE_CAR, bool.Parse(aNode["TRAIN_BOOGIE_CAR"]));
		mAchievements.Add(PawPatrol_Achievement.TRAIN_WITH_CHASE, bool.Parse(aNode["TRAIN_WITH_CHASE"]));
		mAchievements.Add(PawPatrol_Achievement.TRAIN_WITH_MARSHALL, bool.Parse(aNode["TRAIN_WITH_MARSHALL"]));
		
		mAchievements.Add(PawPatrol_Achievement.MTN_CHICKALETTA, bool.Parse(aNode["MTN_CHICKALETTA"]));
		mAchievements.Add(PawPatrol_Achievement.MTN_MAYOR, bool.Parse(aNode["MTN_MAYOR"]));
		mAchievements.Add(PawPatrol_Achievement.MTN_SNOW_MONSTER, bool.Parse(aNode["MTN_SNOW_MONSTER"]));
		mAchievements.Add(PawPatrol_Achievement.MTN_MARSHALL, bool.Parse(aNode["MTN_MARSHALL"]));
		mAchievements.Add(PawPatrol_Achievement.MTN_WITH_RUBBLE, bool.Parse(aNode["MTN_WITH_RUBBLE"]));
		mAchievements.Add(PawPatrol_Achievement.MTN_WITH_SKYE, bool.Parse(aNode["MTN_WITH_SKYE"]));
		
		// All six downtown keys are read only when DWTN_WITH_CHASE is present; otherwise all six
		// start locked, so a save without downtown entries still loads.
		if(aNode["DWTN_WITH_CHASE"] != null)
		{
			mAchievements.Add(PawPatrol_Achievement.DWTN_WITH_CHASE, bool.Parse(aNode["DWTN_WITH_CHASE"]));
			mAchievements.Add(PawPatrol_Achievement.DWTN_WITH_EVEREST, bool.Parse(aNode["DWTN_WITH_EVEREST"]));
			mAchievements.Add(PawPatrol_Achievement.DWTN_ROBOPUP, bool.Parse(aNode["DWTN_ROBOPUP"]));
			mAchievements.Add(PawPatrol_Achievement.DWTN_MARSHALL, bool.Parse(aNode["DWTN_MARSHALL"]));
			mAchievements.Add(PawPatrol_Achievement.DWTN_CALI, bool.Parse(aNode["DWTN_CALI"]));
			mAchievements.Add(PawPatrol_Achievement.DWTN_RUBBLE, bool.Parse(aNode["DWTN_RUBBLE"]));
		}
		else
		{
			mAchievements.Add(PawPatrol_Achievement.DWTN_WITH_CHASE, false);
			mAchievements.Add(PawPatrol_Achievement.DWTN_WITH_EVEREST, false);
			mAchievements.Add(PawPatrol_Achievement.DWTN_ROBOPUP, false);
			mAchievements.Add(PawPatrol_Achievement.DWTN_MARSHALL, false);
			mAchievements.Add(PawPatrol_Achievement.DWTN_CALI, false);
			mAchievements.Add(PawPatrol_Achievement.DWTN_RUBBLE, false);
		}
		
		mAchievements.Add(PawPatrol_Achievement.PIER_WALLY, bool.Parse(aNode["PIER_WALLY"]));
		mAchievements.Add(PawPatrol_Achievement.PIER_CAPTAIN, bool.Parse(aNode["PIER_CAPTAIN"]));
		mAchievements.Add(PawPatrol_Achievement.PIER_TURTLES, bool.Parse(aNode["PIER_TURTLES"]));
		mAchievements.Add(PawPatrol_Achievement.PIER_MARSHALL, bool.Parse(aNode["PIER_MARSHALL"]));
		mAchievements.Add(PawPatrol_Achievement.PIER_WITH_ROCKY, bool.Parse(aNode["PIER_WITH_ROCKY"]));
		mAchievements.Add(PawPatrol_Achievement.PIER_WITH_ZUMA, bool.Parse(aNode["PIER_WITH_ZUMA"]));
		
		// A missing badge key yields 0; a present one must parse as an integer, so "2" becomes the
		// badge whose underlying value is 2. The cast does not check that the number matches a
		// defined badge.
		mTrainBadge = (PawPatrol_BoneBadge)(aNode["TRAIN_BADGE"] != null?int.Parse(aNode["TRAIN_BADGE"]):0);
		mMountainBadge = (PawPatrol_BoneBadge)(aNode["MTN_BADGE"] != null?int.Parse(aNode["MTN_BADGE"]):0);
		mDowntownBadge = (PawPatrol_BoneBadge)(aNode["DWTN_BADGE"] != null?int.Parse(aNode["DWTN_BADGE"]):0);
		mPierBadge = (PawPatrol_BoneBadge)(aNode["PIER_BADGE"] != null?int.Parse(aNode["PIER_BADGE"]):0);
		
		mNewAchievements = new List<PawPatrol_Achievement>();
	}
	
	/// <summary>
	/// Produces the body of a JSON object without its braces, which the caller adds. Booleans
	/// become "True" or "False" through string concatenation and badges become their integer
	/// values, matching what the JSON constructor parses. Each pair is followed by a quote and a
	/// comma, and the last by a closing quote, so any pair added here must follow the same pattern.
	/// </summary>
	public string ToJson()
	{
		return string.Empty
			+ PawPatrol_Utils.BuildJsonString("TRAIN_GARBIE", "" + HasAchievement(PawPatrol_Achievement.TRAIN_GARBIE)) +
				"\"," + PawPatrol_Utils.BuildJsonString("TRAIN_WHISTLE", "" + HasAchievement(PawPatrol_Achievement.TRAIN_WHISTLE)) +
				"\"," + PawPatrol_Utils.BuildJsonString("TRAIN_BOOGIE_CAR", "" + HasAchievement(PawPatrol_Achievement.TRAIN_BOOGIE_CAR)) +
				"\"," + PawPatrol_Utils.BuildJsonString("TRAIN_KATIE", "" + HasAchievement(PawPatrol_Achievement.TRAIN_KATIE)) +
				"\"," + PawPatrol_Utils.BuildJsonString("TRAIN_WITH_CHASE", "" + HasAchievement(PawPatrol_Achievement.TRAIN_WITH_CHASE)) +
				"\"," + PawPatrol_Utils.BuildJsonString("TRAIN_WITH_MARSHALL", "" + HasAchievement(PawPatrol_Achievement.TRAIN_WITH_MARSHALL)) +
			"\"," + PawPatrol_Utils.BuildJsonString("MTN_CHICKALETTA", "" + HasAchievement(PawPatrol_Achievement.MTN_CHICKALETTA)) +
				"\"," + PawPatrol_Utils.BuildJsonString("MTN_MAYOR", "" + HasAchievement(PawPatrol_Achievement.MTN_MAYOR)) +
				"\"," + PawPatrol_Utils.BuildJsonString("MTN_SNOW_MONSTER", "" + HasAchievement(PawPatrol_Achievement.MTN_SNOW_MONSTER)) +
				"\"," + PawPatrol_Utils.BuildJsonString("MTN_MARSHALL", "" + HasAchievement(PawPatrol_Achievement.MTN_MARSHALL)) +
				"\"," + PawPatrol_Utils.BuildJsonString("MTN_WITH_SKYE", "" + HasAchievement(PawPatrol_Achievement.MTN_WITH_SKYE)) +
				"\"," + PawPatrol_Utils.BuildJsonString("MTN_WITH_RUBBLE", "" + HasAchievement(PawPatrol_Achievement.MTN_WITH_RUBBLE)) +
			"\"," + PawPatrol_Utils.BuildJsonString("DWTN_WITH_CHASE", "" + HasAchievement(PawPatrol_Achievement.DWTN_WITH_CHASE)) +
				"\"," + PawPatrol_Utils.BuildJsonString("DWTN_WITH_EVEREST", "" + HasAchievement(PawPatrol_Achievement.DWTN_WITH_EVEREST)) +
				"\"," + PawPatrol_Utils.BuildJsonString("DWTN_ROBOPUP", "" + HasAchievement(PawPatrol_Achievement.DWTN_ROBOPUP)) +
				"\"," + PawPatrol_Utils.BuildJsonString("DWTN_MARSHALL", "" + HasAchievement(PawPatrol_Achievement.DWTN_MARSHALL)) +
				"\"," + PawPatrol_Utils.BuildJsonString("DWTN_CALI", "" + HasAchievement(PawPatrol_Achievement.DWTN_CALI)) +
				"\"," + PawPatrol_Utils.BuildJsonString("DWTN_RUBBLE", "" + HasAchievement(PawPatrol_Achievement.DWTN_RUBBLE)) +
			"\"," + PawPatrol_Utils.BuildJsonString("PIER_WALLY", "" + HasAchievement(PawPatrol_Achievement.PIER_WALLY)) +
				"\"," + PawPatrol_Utils.BuildJsonString("PIER_TURTLES", "" + HasAchievement(PawPatrol_Achievement.PIER_TURTLES)) +
				"\"," + PawPatrol_Utils.BuildJsonString("PIER_CAPTAIN", "" + HasAchievement(PawPatrol_Achievement.PIER_CAPTAIN)) +
				"\"," + PawPatrol_Utils.BuildJsonString("PIER_MARSHALL", "" + HasAchievement(PawPatrol_Achievement.PIER_MARSHALL)) +
				"\"," + PawPatrol_Utils.BuildJsonString("PIER_WITH_ROCKY", "" + HasAchievement(PawPatrol_Achievement.PIER_WITH_ROCKY)) +
				"\"," + PawPatrol_Utils.BuildJsonString("PIER_WITH_ZUMA", "" + HasAchievement(PawPatrol_Achievement.PIER_WITH_ZUMA)) +
			"\"," + PawPatrol_Utils.BuildJsonString("TRAIN_BADGE", "" + (int)mTrainBadge) +
			"\"," + PawPatrol_Utils.BuildJsonString("MTN_BADGE", "" + (int)mMountainBadge) +
			"\"," + PawPatrol_Utils.BuildJsonString("DWTN_BADGE", "" + (int)mDowntownBadge) +
			"\"," + PawPatrol_Utils.BuildJsonString("PIER_BADGE", "" + (int)mPierBadge) + "\"";
	}

	public PawPatrol_BoneBadge GetTrainBadge()
	{
		return mTrainBadge;
	}
	
	public PawPatrol_BoneBadge GetMountainBadge()
	{
		return mMountainBadge;
	}
	
	public PawPatrol_BoneBadge GetPierBadge()
	{
		return mPierBadge;
	}
	
	public PawPatrol_BoneBadge GetDowntownBadge()
	{
		return mDowntownBadge;
	}
	
	/// <summary>
	/// Raises the train badge only. A lower badge is refused with false and no change; an equal or
	/// higher one is stored and returns true. With the current value at 2, passing 1 returns false
	/// and keeps 2, while passing 2 or 3 returns true.
	/// </summary>
	public bool SetTrainBadge(PawPatrol_BoneBadge aBadge)
	{
		if(mTrainBadge > aBadge)
		{
			return false;
		}
		
		mTrainBadge = aBadge;
		return true;
	}
	
	/// <summary>
	/// Same raise-only rule as SetTrainBadge, applied to the mountain badge.
	/// </summary>
	public bool SetMountainBadge(PawPatrol_BoneBadge aBadge)
	{
		if(mMountainBadge > aBadge)
		{
			return false;
		}
		
		mMountainBadge = aBadge;
		return true;
	}
	
	/// <summary>
	/// Same raise-only rule as SetTrainBadge, applied to the pier badge.
	/// </summary>
	public bool SetPierBadge(PawPatrol_BoneBadge aBadge)
	{
		if(mPierBadge > aBadge)
		{
			return false;
		}
		
		mPierBadge = aBadge;
		return true;
	}
	
	/// <summary>
	/// Same raise-only rule as SetTrainBadge, applied to the downtown badge.
	/// </summary>
	public bool SetDowntownBadge(PawPatrol_BoneBadge aBadge)
	{
		if(mDowntownBadge > aBadge)
		{
			return false;
		}
		
		mDowntownBadge = aBadge;
		return true;
	}
	
	/// <summary>
	/// Reads the unlock flag; a value the constructors did not add throws KeyNotFoundException.
	/// </summary>
	public bool HasAchievement(PawPatrol_Achievement aAchievement)
	{
		return mAchievements[aAchievement];
	}
	
	public void ClearNewAchievements()
	{
		mNewAchievements.Clear();
	}
	
	/// <summary>
	/// True only for achievements unlocked for the first time since the last ClearNewAchievements.
	/// </summary>
	public bool HasAchievementNew(PawPatrol_Achievement aAchievement)
	{
		return mNewAchievements.Contains(aAchievement);
	}
	
	/// <summary>
	/// Marks the achievement unlocked and reports it to Omniture on every call, repeats included.
	/// </summary>
	public void GotAchievement(PawPatrol_Achievement aAchievement)
	{
		Omniture.LogAchievement(string.Empty + aAchievement);
		
		// Only a locked-to-unlocked change adds to the new list, so repeated calls leave a single
		// entry.
		if(!mAchievements[aAchievement])
		{
			mNewAchievements.Add(aAchievement);
		}
		mAchievements[aAchievement] = true;
	}
}
