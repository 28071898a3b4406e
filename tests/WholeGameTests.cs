/*
 * Plays the whole game from LoadingScene through a train mission and back to mission select, then
 * starts the host again on the same data folder. Played checks that every input step acted and
 * that the run ended on MissionSelectScreen. TrainAwards reads the awards panel's sprite states
 * straight from the scene.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Harness;

public class WholeGameTests
{
	const string Ryder = "sound: audio/vo/US/Ryder/ryder_";

	static void Played(List<string> aLines)
	{
		// Input lines ending in "not found", "not reached" or "nothing to tap" are script steps
		// that had no effect.
		Assert.DoesNotContain(aLines, l => l.StartsWith("input: ") && (l.EndsWith("not found") || l.EndsWith("not reached") || l.EndsWith("nothing to tap")));
		Assert.Equal("scene at end: MissionSelectScreen", aLines.Last());
	}

	/// <summary>The awards drawer's Train view: Marshall's badge (index 2) alone on, the silver medal (index 2) shown.</summary>
	static void TrainAwards()
	{
		AwardsPanelLevel train = GameObject.Find("MissionSelectScreen").GetComponent<MissionSelectScreen>().awardsPanel.trainView.GetComponent<AwardsPanelLevel>();
		Assert.Equal(new[] { false, false, true, false, false, false }, train.mBadgesOn.Select(s => s.enabled));
		Assert.Equal(new[] { false, false, true, false }, train.mBoneMedalSprites.Select(s => s.enabled));
	}

	[Fact]
	public void TrainWithMarshallThenRestart()
	{
		// Both runs share this new temporary folder, so the second run reads what the first one
		// saved.
		string data = Directory.CreateTempSubdirectory("whole-").FullName;
		List<string> lines = Harness.Run("whole-train.txt", null, "LoadingScene", data);
		// LoadingScene entries are dropped so the list names only the scenes it led to.
		Assert.Equal(new[] { "TitleScreen", "ProfileSelectScreen", "IntroScene", "MissionSelectScreen", "MissionSetupScreenChase", "trainPrototype",
			"Chase_mini_activity", "LevelComplete", "MissionSelectScreen" }, Scenes(lines).Where(s => s != "LoadingScene"));
		Played(lines);
		// [0] is the first sound started after that tap, so the tap itself must start this line.
		Assert.Equal(Ryder + "missionselect_earnedmarshallbadge", After(lines, "tap Badge3On")[0]);
		Assert.Equal(Ryder + "missionselect_silver", After(lines, "tap AwardSilver")[0]);
		TrainAwards();

		// Started again on the same data folder: the saved profile shows the same badges; a run quit through the pause
		// menu's Missions loses the train whistle it earned.
		lines = Harness.Run("whole-restart.txt", null, "LoadingScene", data);
		Played(lines);
		Assert.Equal("Player 1", PawPatrol_User.GetUserName());
		Assert.Equal(Ryder + "missionselect_earnedmarshallbadge", After(lines, "tap Badge3On")[0]);
		Assert.Equal(Ryder + "missionselect_silver", After(lines, "tap AwardSilver")[0]);
		Assert.Contains("java: com.bravavel.ppsab.PawPatrolActivityExt.logAchievement(TRAIN_WHISTLE)", lines);
		TrainAwards();
		Assert.False(PawPatrol_User.GetCurrentUser().HasAchievement(PawPatrol_Achievement.TRAIN_WHISTLE));
	}
}
