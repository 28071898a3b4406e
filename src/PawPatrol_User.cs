/*
 * Keeps one current user profile in a static instance and stores profiles in PlayerPrefs under
 * keys made of "user_" followed by an index. Loading builds a PawPatrol_User whose constructor
 * parses the saved JSON into a name and an achievement manager. It starts blank instead when the
 * index is negative or no key exists. Saving writes an object with Achievements and UserName
 * members. Most static methods act on the loaded instance, so one must be loaded first, for
 * example through GetCurrentUser.
 */
using SimpleJSON;
using UnityEngine;

public class PawPatrol_User
{
	private static PawPatrol_User _instance;
	
	public string mUserName;
	public PawPatrol_AchievementManager mAchievementManager;
	
	private int mUserIndex;
	
	public PawPatrol_User(int aIndex)
	{
		mUserIndex = aIndex;
		
		// A negative index skips PlayerPrefs, which ClearUserData uses to build a blank user; the
		// name then stays null.
		if (mUserIndex > -1 && ProfileExists (mUserIndex))
		{			
			string saveData = PlayerPrefs.GetString ("user_" + mUserIndex);
			JSONNode loadedJsonObject = JSON.Parse (saveData);
			
			mUserName = loadedJsonObject["UserName"];
			mAchievementManager = new PawPatrol_AchievementManager(loadedJsonObject["Achievements"]);
		}
		else
		{
			mAchievementManager = new PawPatrol_AchievementManager();
		}
	}

	public static void SaveCurrentUser()
	{
		
		// The text has the shape {"Achievements":{...},"UserName":"name"}. The achievement braces
		// are added here around ToJson's output, and the name is escaped so quotes inside it do
		// not end the string early.
		PlayerPrefs.SetString("user_" + _instance.mUserIndex, 
							  "{" + BuildJsonString("\"Achievements\":", "{" + _instance.mAchievementManager.ToJson()) + "}," + 
							  		 "\"UserName\":\"" + EscapedName(_instance.mUserName) + "\""
							  + "}");
	}

	public static bool ProfileExists(int aUserIndex)
	{
		return PlayerPrefs.HasKey("user_" + aUserIndex);
	}
	
	public static void CreateProfile(string userName, PawPatrol_AchievementManager achievements)
	{
		
		// Writes to the currently loaded user's index, not a new one, replacing whatever profile
		// was stored there.
		PlayerPrefs.SetString("user_" + _instance.mUserIndex, 
							  "{" + BuildJsonString("\"Achievements\":", "{" + achievements.ToJson()) + "}," + 
							  		 "\"UserName\":\"" + EscapedName(userName) + "\""
							  + "}");
	}

	public static void ResetUserData()
	{
		LoadUserData(_instance.mUserIndex);
	}
	
	public static void LoadUserData(int aIndex)
	{
		_instance = new PawPatrol_User(aIndex);
	}
	
	public static void ClearUserData(int aIndex)
	{
		// Loads a blank user, then moves it to aIndex and saves, overwriting that slot with an
		// empty profile; the blank user stays current afterwards.
		LoadUserData(-1);
		_instance.mUserIndex = aIndex;
		SaveCurrentUser();
	}

	private string GetSaveFilePath()
	{
		return GetSaveFilePath(mUserIndex);
	}
	
	private static string GetSaveFilePath(int aUserIndex)
	{
		// Builds a path under the application's data folder; index 2, for example, gives
		// .../Resources/SaveData/User_2.pawpatrol.
		return Application.dataPath + @"/Resources/SaveData/User_" + aUserIndex +".pawpatrol";
	}

	public static string GetUserName(int aUserIndex) {

		string saveData = PlayerPrefs.GetString ("user_" + aUserIndex);
		JSONNode loadedJsonObject = JSON.Parse (saveData);

		return loadedJsonObject["UserName"];
	}

	public static string GetUserName()
	{
		return _instance.mUserName;
	}

	public static PawPatrol_User GetCurrentUser()
	{
		if(_instance == null)
		{
			// When no user has been loaded yet, profile index 6 is loaded.
			LoadUserData(6);
		}
		return _instance;
	}
	
	public static string BuildJsonString(string aName, string aContent)
	{
		// Plain concatenation, so the name must already carry its quotes and colon, as in
		// SaveCurrentUser.
		return aName + aContent;
	}
	
	/// <summary>
	/// The name as the body of a JSON string: backslashes and quotes escaped, null as empty.
	/// </summary>
	static string EscapedName(string aName)
	{
		return (aName + "").Replace("\\", "\\\\").Replace("\"", "\\\"");
	}
	
	// // // // // // // //
	// PROXY FUNCTIONS   //
	// // // // // // // //
	public void GotAchievement(PawPatrol_Achievement aAchievement)
	{
		// Changes made through these forwards stay in memory until SaveCurrentUser writes them.
		mAchievementManager.GotAchievement(aAchievement);
	}
	
	public bool HasAchievement(PawPatrol_Achievement aAchievement)
	{
		return mAchievementManager.HasAchievement(aAchievement);
	}
	
	public void ClearNewAchievements()
	{
		mAchievementManager.ClearNewAchievements();
	}
	
	public bool HasAchievementNew(PawPatrol_Achievement aAchievement)
	{
		return mAchievementManager.HasAchievementNew(aAchievement);
	}
	
	public PawPatrol_BoneBadge GetTrainBadge()
	{
		return mAchievementManager.GetTrainBadge();
	}
	
	public PawPatrol_BoneBadge GetMountainBadge()
	{
		return mAchievementManager.GetMountainBadge();
	}
	
	public PawPatrol_BoneBadge GetDowntownBadge()
	{
		return mAchievementManager.GetDowntownBadge();
	}
	
	public PawPatrol_BoneBadge GetPierBadge()
	{
		return mAchievementManager.GetPierBadge();
	}
	
	public bool SetTrainBadge(PawPatrol_BoneBadge aBadge)
	{
		return mAchievementManager.SetTrainBadge(aBadge);
	}
	
	public bool SetMountainBadge(PawPatrol_BoneBadge aBadge)
	{
		return mAchievementManager.SetMountainBadge(aBadge);
	}
	
	public bool SetDowntownBadge(PawPatrol_BoneBadge aBadge)
	{
		return mAchievementManager.SetDowntownBadge(aBadge);
	}
	
	public bool SetPierBadge(PawPatrol_BoneBadge aBadge)
	{
		return mAchievementManager.SetPierBadge(aBadge);
	}
}
