/*
 * Forwards analytics events from game code to static methods of an Android Java class through the
 * Unity JNI bridge. Each public Log method passes either a fixed event name or a caller-supplied
 * string to one of three private helpers. Each helper opens the Java class, makes one static call
 * and disposes the handle. No state is kept between calls.
 */
using UnityEngine;

public class Omniture
{
	private static void logEvent(string aEventName)
	{
		// The using block disposes the JNI class handle after the single call, so each event pays
		// for a fresh class lookup.
		using (AndroidJavaClass ajc = new AndroidJavaClass("com.bravavel.ppsab.PawPatrolActivityExt"))
		{
			ajc.CallStatic("logEvent", aEventName);
		}
	}
	
	private static void logAchievement(string aAchievement)
	{
		using (AndroidJavaClass ajc = new AndroidJavaClass("com.bravavel.ppsab.PawPatrolActivityExt"))
		{
			ajc.CallStatic("logAchievement", aAchievement);
		}
	}
	
	private static void logPupSelect(string aPupName)
	{
		using (AndroidJavaClass ajc = new AndroidJavaClass("com.bravavel.ppsab.PawPatrolActivityExt"))
		{
			ajc.CallStatic("logPupSelect", aPupName);
		}
	}
	
	public static void LogAppStart(){ logEvent("APP_START"); }
	public static void LogAppResume(){ }
	public static void LogNewGame(){ logEvent("NEW_GAME"); }
	public static void LogResumeGame() { logEvent("RESUME_GAME"); }
	public static void LogInstall(){ logEvent("INSTALL"); }
	
	public static void LogBayStart(){ logEvent("BAY_START");}
	public static void LogBayReplay(){ logEvent("BAY_REPLAY");}
	
	public static void LogMountainStart(){ logEvent("MOUNTAIN_START");}
	public static void LogMountainReplay(){ logEvent("MOUNTAIN_REPLAY");}
	
	public static void LogDowntownStart(){ logEvent("DOWNTOWN_START"); }
	public static void LogDowntownReplay(){ logEvent("DOWNTOWN_REPLAY"); }
	
	public static void LogTrainStart(){ logEvent("TRAIN_START"); }
	public static void LogTrainReplay(){ logEvent("TRAIN_REPLAY"); }
	public static void LogTutorialSkip(){ logEvent("TUTORIAL_SKIP"); }
	public static void LogNewPlayerName(){ logEvent("NEW_PLAYER_PROFILE"); }
	
	public static void LogAllAchievements(){ logEvent("ALL_ACHIEVEMENTS"); }
	
	public static void LogAchievement(string aAchievement){ logAchievement(aAchievement); }
	public static void LogPupSelect(string aPupName){logPupSelect(aPupName);}
}
