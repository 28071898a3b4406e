/*
 * Drives the menu scenes (profile select, intro, mission select, mission setup and results) from
 * input scripts through Harness.Run, starting in the scene given as the last argument. Setup
 * actions prepare saved profiles, globals, the purchase state or network reachability before the
 * run. The assertions then read the logged sounds and scene loads, named scene objects found
 * through Missions and Find, and the saved user data. Save stores a profile in a slot and unloads
 * it, so a test can start with stored data but no user loaded. Several tests make more than one
 * run and check each one in turn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Harness;
using G = PawPatrol_Globals;

public class MenusTests
{
	/// <summary>
	/// The voice-line prefix shared by most menu sounds; the caller appends the line's name.
	/// </summary>
	const string Ryder = "sound: audio/vo/US/Ryder/ryder_";

	/// <summary>
	/// A scene counts as requested if it was loaded or logged as unknown, so the check passes with
	/// either log form.
	/// </summary>
	static bool Asked(List<string> aLines, string aScene) { return aLines.Contains("scene: " + aScene) || aLines.Contains("unknown scene: " + aScene); }
	/// <summary>
	/// Looked up again on each use, so it returns the mission select screen of the latest run.
	/// </summary>
	static MissionSelectScreen Missions { get { return Find<MissionSelectScreen>("MissionSelectScreen"); } }

	/// <summary>A profile saved in aSlot with the progress aProgress gives it; none stays loaded.</summary>
	static void Save(int aSlot, string aName, Action<PawPatrol_AchievementManager> aProgress = null)
	{
		PawPatrol_User.LoadUserData(aSlot);
		// A fresh achievement manager receives aProgress before CreateProfile takes it, so the
		// saved profile holds exactly that progress.
		PawPatrol_AchievementManager a = new PawPatrol_AchievementManager();
		if (aProgress != null) aProgress(a);
		PawPatrol_User.CreateProfile(aName, a);
		PawPatrol_User.LoadUserData(-1);
	}

	[Fact]
	public void ProfileChoose()
	{
		// Ann is saved in slot 0 with TRAIN_KATIE. Choosing her must lead through LoadingScene to
		// IntroScene and keep that achievement.
		List<string> lines = Harness.Run("menus-profile-saved.txt", () => Save(0, "Ann", a => a.GotAchievement(PawPatrol_Achievement.TRAIN_KATIE)), "ProfileSelectScreen");
		Assert.Equal(new[] { "ProfileSelectScreen", "LoadingScene", "IntroScene" }, Scenes(lines).Take(3));
		Assert.Equal("Ann", PawPatrol_User.GetUserName());
		Assert.True(PawPatrol_User.GetCurrentUser().HasAchievement(PawPatrol_Achievement.TRAIN_KATIE));

		// No setup this time, so the new profile is created from empty data. It goes into slot 1
		// as "Player 2" and becomes current, and slot 0 stays empty.
		lines = Harness.Run("menus-profile-new.txt", null, "ProfileSelectScreen");
		Assert.Equal("IntroScene", Scenes(lines)[2]);
		Assert.Equal("Player 2", PawPatrol_User.GetUserName(1));
		Assert.Equal("Player 2", PawPatrol_User.GetUserName());
		Assert.False(PawPatrol_User.ProfileExists(0));
	}

	[Fact]
	public void ProfileDelete()
	{
		// Two profiles are saved. After the script deletes one, slot 1's label and stored name are
		// blank, Ann remains in slot 0, and the confirm panel is gone.
		Harness.Run("menus-profile-delete.txt", () => { Save(0, "Ann"); Save(1, "Ben"); }, "ProfileSelectScreen");
		Assert.Equal("Ann", Find<UILabel>("SlotName0").text);
		Assert.Equal("", Find<UILabel>("SlotName1").text);
		Assert.Equal("", PawPatrol_User.GetUserName(1));
		Assert.Null(GameObject.Find("ConfirmPanel"));
	}

	[Fact]
	public void Intro()
	{
		string[] story = { "callingpups", "intro", "trouble", "pupsondeck", "help", "savebay", "places" };
		List<string> lines = Harness.Run("menus-intro-watch.txt", null, "IntroScene");
		// Watching plays the seven setup lines in story order, after which the third scene is the
		// mission select.
		Assert.Equal(story.Select(s => Ryder + "setup_" + s), Sounds(lines).Take(7));
		Assert.Equal("MissionSelectScreen", Scenes(lines)[2]);

		lines = Harness.Run("menus-intro-skip.txt", null, "IntroScene");
		// Skipping after the second line plays setup_skip third and still ends at the mission
		// select.
		Assert.Equal(new[] { Ryder + "setup_callingpups", Ryder + "setup_intro", Ryder + "setup_skip" }, Sounds(lines).Take(3));
		Assert.Equal("MissionSelectScreen", Scenes(lines)[2]);

		lines = Harness.Run("menus-intro-escape.txt", null, "IntroScene");
		Assert.Equal(new[] { "IntroScene", "LoadingScene", "ProfileSelectScreen" }, Scenes(lines));
		// Escape returns to profile select, and only the first two intro lines were started.
		Assert.Equal(2, Sounds(lines).Count);

		lines = Harness.Run("menus-intro-escape-pause.txt", null, "IntroScene");
		Assert.Equal(new[] { "IntroScene", "LoadingScene", "ProfileSelectScreen" }, Scenes(lines));
	}

	[Fact]
	public void LookoutTutorial()
	{
		List<string> lines = Harness.Run("menus-lookout-watch.txt", null, "MissionSelectScreen");
		// Watching the lookout tutorial plays these three lines first. It then clears the tutorial
		// flag, drops the interaction guard, shows the restore button and leaves Everest on the
		// left selector.
		Assert.Equal(new[] { "missionselect_swipethrough", "missionselect_viewawards", "missionselect_leadpup" }.Select(s => Ryder + s), Sounds(lines).Take(3));
		Assert.False(G.SHOULD_DO_LOOKOUT_TUTORIAL);
		Assert.False(Missions.tutorialInteractionGuard.enabled);
		Assert.True(Missions.btnRestorePurchases.gameObject.activeSelf);
		Assert.Equal(G.SelectedLeadPup.Everest, Find<LeadPupSelect_Pup>("LeftPupSelector").index);

		lines = Harness.Run("menus-lookout-skip.txt", null, "MissionSelectScreen");
		// Skipping stops after the first line, and the right selector shows Chase.
		Assert.Equal(new[] { Ryder + "missionselect_swipethrough", Ryder + "setup_skip" }, Sounds(lines));
		Assert.False(G.SHOULD_DO_LOOKOUT_TUTORIAL);
		Assert.Equal(G.SelectedLeadPup.Chase, Find<LeadPupSelect_Pup>("RightPupSelector").index);
	}

	[Fact]
	public void BrowseMissions()
	{
		List<string> lines = Harness.Run("menus-browse.txt", null, "MissionSelectScreen");
		string[] said = { "missionselect_train", "leadpup_choose", "missionselect_jakes", "leadpup_choose", "missionselect_bay", "leadpup_choose", "missionselect_leadpup" };
		// Only sounds after the drag input are counted: each mission's name is followed by the
		// choose line, and the run ends with the lead-pup prompt.
		Assert.Equal(said.Select(s => Ryder + s), After(lines, "drag TrainButton DowntownButton"));
		// Browsing ends on the bay mission, so the selectors show Rocky and Zuma.
		Assert.Equal(G.SelectedLevel.Dock, G.SELECTED_LEVEL);
		Assert.Equal(G.SelectedLeadPup.Rocky, Find<LeadPupSelect_Pup>("LeftPupSelector").index);
		Assert.Equal(G.SelectedLeadPup.Zuma, Find<LeadPupSelect_Pup>("RightPupSelector").index);

		lines = Harness.Run("menus-escape.txt", null, "MissionSelectScreen");
		Assert.Equal(new[] { "MissionSelectScreen", "LoadingScene", "ProfileSelectScreen" }, Scenes(lines));
	}

	[Fact]
	public void TappedCardsMissionLeads()
	{
		List<string> lines = Harness.Run("menus-card-tap.txt", null, "MissionSelectScreen");
		// Tapping a mission card sets Train and Marshall and goes straight to Chase's setup
		// screen.
		Assert.Equal("MissionSetupScreenChase", Scenes(lines)[2]);
		Assert.Equal(G.SelectedLevel.Train, G.SELECTED_LEVEL);
		Assert.Equal(G.SelectedLeadPup.Marshall, G.SELECTED_LEAD_PUP);
	}

	[Fact]
	public void StartMission()
	{
		List<string> lines = Harness.Run("menus-mission-train.txt", null, "MissionSelectScreen");
		// Holding a selector for 0.1 s plays that pup's choose line before anything else.
		Assert.Equal("sound: audio/vo/US/Marshall/marshall_leadpup_choose_marshall", After(lines, "hold LeftPupSelector 0.1")[0]);
		Assert.Contains("java: com.bravavel.ppsab.PawPatrolActivityExt.logPupSelect(Marshall)", lines);
		Assert.Contains("java: com.bravavel.ppsab.PawPatrolActivityExt.logEvent(TRAIN_START)", lines);
		Assert.Equal("MissionSetupScreenChase", Scenes(lines)[2]);

		lines = Harness.Run("menus-mission-mountain.txt", null, "MissionSelectScreen");
		Assert.Equal("sound: audio/vo/US/Skye/skye_leadpup_choose_skye", After(lines, "hold RightPupSelector 0.1")[0]);
		Assert.Contains("java: com.bravavel.ppsab.PawPatrolActivityExt.logEvent(MOUNTAIN_START)", lines);
		Assert.Equal("MissionSetupScreenRubble", Scenes(lines)[2]);
		Assert.Equal(G.SelectedLeadPup.Skye, G.SELECTED_LEAD_PUP);
	}

	[Fact]
	public void BuyDowntown()
	{
		List<string> lines = Harness.Run("menus-buy.txt", null, "MissionSelectScreen");
		// wrong is the first Digit0 tap and right is the last Digit5 tap in the script.
		int wrong = lines.IndexOf("input: tap Digit0"), right = lines.LastIndexOf("input: tap Digit5");
		// Products arrive before the first digit is entered.
		Assert.True(lines.IndexOf("log: MissionSelectScreen::HandleProductsReceived() ") < wrong);
		// The store's decline is the line right after the last digit, and the details screen then
		// closes with the lock still shown.
		Assert.Equal(right + 1, lines.IndexOf("store: purchase declined"));
		Assert.Equal("Purchase is processing...", Missions.iapDetailsScreen.priceText.text);
		Assert.False(Missions.iapDetailsScreen.gameObject.activeSelf);
		Assert.False(StoreKitHandler.isDowntownIAPPurchased);
		Assert.True(Missions.btnIAPLock.gameObject.activeSelf);

		// Without a network the message appears, no store query is made, and the details screen
		// stays closed.
		lines = Harness.Run("menus-pick-everest.txt", () => Engine.Reachability = NetworkReachability.NotReachable, "MissionSelectScreen");
		Assert.Contains("message: No Network Connection: You must be connected to the internet to use this feature.", lines);
		Assert.DoesNotContain("store: query", lines);
		Assert.False(Missions.iapDetailsScreen.gameObject.activeSelf);
	}

	[Fact]
	public void RestorePurchase()
	{
		List<string> lines = Harness.Run("menus-restore.txt", null, "MissionSelectScreen");
		// The host store refuses the restore; the failure text stays while the processing screen
		// is hidden.
		Assert.Contains("store: restore failed", lines);
		Assert.Equal("Restore purchase failed.", Missions.txtProcessing.text);
		Assert.False(Missions.iapProcessingScreen.activeSelf);

		// Offline, the restore never reaches the store, so no failure line is logged.
		lines = Harness.Run("menus-restore.txt", () => Engine.Reachability = NetworkReachability.NotReachable, "MissionSelectScreen");
		Assert.Contains("message: No Network Connection: You must be connected to the internet to use this feature.", lines);
		Assert.DoesNotContain("store: restore failed", lines);
	}

	[Fact]
	public void DowntownPaid()
	{
		// Once Downtown is paid, the lock and the restore button are hidden and the Downtown
		// button is drawn white.
		Harness.Run("menus-lookout-skip.txt", StoreKitHandler.MarkPurchasedForTest, "MissionSelectScreen");
		Assert.False(Missions.btnIAPLock.gameObject.activeSelf);
		Assert.Equal(Color.white, Missions.downtownButton.GetComponent<UISprite>().color);
		Assert.False(Missions.btnRestorePurchases.gameObject.activeSelf);

		List<string> lines = Harness.Run("menus-pick-everest.txt", StoreKitHandler.MarkPurchasedForTest, "MissionSelectScreen");
		Assert.Contains("java: com.bravavel.ppsab.PawPatrolActivityExt.logEvent(DOWNTOWN_START)", lines);
		// Picking Everest in Downtown logs the start, opens Chase's Downtown setup and requests
		// the Downtown level.
		Assert.Equal("MissionSetupScreenChase_Downtown", Scenes(lines)[2]);
		Assert.True(Asked(lines, "downtownPrototype"));
	}

	[Fact]
	public void AwardsDrawer()
	{
		List<string> lines = Harness.Run("menus-awards.txt", () =>
		{
			// Ann holds a Downtown badge with SILVER and a Train badge with GOLD. Slot 0 is loaded
			// afterwards, so the mission select shows her progress.
			Save(0, "Ann", a =>
			{
				a.GotAchievement(PawPatrol_Achievement.DWTN_WITH_CHASE);
				a.SetDowntownBadge(PawPatrol_BoneBadge.SILVER);
				a.GotAchievement(PawPatrol_Achievement.TRAIN_KATIE);
				a.SetTrainBadge(PawPatrol_BoneBadge.GOLD);
			});
			PawPatrol_User.LoadUserData(0);
		}, "MissionSelectScreen");
		// Each tap's first sound differs for an earned (On) badge and an unearned (Off) one, and
		// Downtown lines come from their own folder.
		Assert.Equal("sound: audio/vo/US/Downtown/ryder_missionselect_earned_chasebadge2", After(lines, "tap Badge1On")[0]);
		Assert.Equal("sound: audio/vo/US/Downtown/ryder_missionselect_robodog", After(lines, "tap Badge2Off")[0]);
		Assert.Equal(Ryder + "missionselect_silver", After(lines, "tap AwardSilver")[0]);
		Assert.Equal(Ryder + "missionselect_earnedkatie", After(lines, "tap Badge2On")[0]);
		Assert.Equal(Ryder + "missionselect_chasebadge", After(lines, "tap Badge1Off")[0]);
		Assert.Equal(Ryder + "missionselect_gold", After(lines, "tap AwardGold")[0]);

		AwardsPanel panel = Missions.awardsPanel;
		AwardsPanelLevel train = panel.trainView.GetComponent<AwardsPanelLevel>(), downtown = panel.downtownView.GetComponent<AwardsPanelLevel>();
		Assert.True(panel.trainView.gameObject.activeSelf);
		// Medal sprites are indexed by the badge's int value, as Results also checks, so the
		// train's GOLD lights index 3 and Downtown's SILVER lights index 2.
		Assert.Equal(new[] { false, true, false, false, false, false }, train.mBadgesOn.Select(s => s.enabled));
		Assert.Equal(new[] { false, false, false, true }, train.mBoneMedalSprites.Select(s => s.enabled));
		Assert.Equal(new[] { true, false, false, false, false, false }, downtown.mBadgesOn.Select(s => s.enabled));
		// Downtown's earned badge (index 0) shows its On sprite and hides its Off sprite; every
		// other badge shows Off.
		Assert.Equal(new[] { false, true, true, true, true, true }, downtown.mBadgesOff.Select(s => s.enabled));
		Assert.Equal(new[] { false, false, true, false }, downtown.mBoneMedalSprites.Select(s => s.enabled));
	}

	[Fact]
	public void MissionBriefing()
	{
		List<string> lines = Harness.Run("menus-briefing.txt", () => G.SELECTED_LEVEL = G.SelectedLevel.Mountain, "MissionSetupScreenRubble");
		// The briefing plays its eight numbered lines, 0 to 7, in order, then requests the
		// mission's level scene.
		Assert.Equal(Enumerable.Range(0, 8).Select(i => "sound: setup_Rubble_" + i), Sounds(lines).Take(8));
		Assert.True(Asked(lines, "mountainPrototype"));

		lines = Harness.Run("menus-briefing.txt", () => { StoreKitHandler.MarkPurchasedForTest(); G.SELECTED_LEVEL = G.SelectedLevel.Downtown; }, "MissionSetupScreenEverest");
		Assert.Equal(Enumerable.Range(0, 8).Select(i => "sound: setup_Everest_" + i), Sounds(lines).Take(8));
		Assert.True(Asked(lines, "downtownPrototype"));
		// The Downtown briefing with Everest must log no exception from the tutorial class.
		Assert.DoesNotContain(lines, l => l.StartsWith("exception: PawPatrol_Tutorial"));
	}

	[Theory]
	[InlineData(79, PawPatrol_BoneBadge.NONE, null)]
	[InlineData(110, PawPatrol_BoneBadge.GOLD, "results_gold")]
	public void Results(int aBones, PawPatrol_BoneBadge aMedal, string aLine)
	{
		// 79 bones earns no medal and 110 earns GOLD. The effects volume is set to 0.5 so the last
		// assertion can check it.
		List<string> lines = Harness.Run("menus-results.txt", () => { G.SELECTED_LEVEL = G.SelectedLevel.Train; G.BONES_COLLECTED = aBones; PawPatrol_Settings.SoundFXVolume = 0.5f; }, "LevelComplete");
		Assert.Equal(aBones.ToString(), Find<UILabel>("TreatCount").text);
		// Only the sprite at the medal's int value is enabled; for NONE that is index 0.
		Assert.Equal(Enumerable.Range(0, 4).Select(i => i == (int)aMedal), Find<TreatCounterAward>("TreatCounter").mBoneMedalSprites.Select(s => s.enabled));
		List<string> said = Sounds(lines);
		// The mission line and the victory chime come first; the chime is the only effect among
		// these sounds.
		Assert.Equal(new[] { Ryder + "results_train", "sound: audio/fx/misc/victory_chime" }, said.Take(2));
		string[] rest = { "results_treats", aLine, "results_badges", "results_playagain", "results_choosenew" };
		// A null aLine drops out, so with NONE the treats line is followed directly by the badges
		// line.
		Assert.Equal(rest.Where(s => s != null).Select(s => Ryder + s), said.Skip(2));
		// Once the lines are done, the click blocker no longer stops taps.
		Assert.False(Find<BoxCollider>("ClickBlocker").enabled);
		Assert.Equal(0.5f, Find<PawPatrol_SoundFXPlayer>("SoundFXPlayer").mAudioSource.volume);   // the saved setting, queued lines too
	}

	[Fact]
	public void LeaveResults()
	{
		// Every run below repeats this setup: slot 0 loaded with a Train achievement and a SILVER
		// badge, and 96 bones.
		Action level = () =>
		{
			G.SELECTED_LEVEL = G.SelectedLevel.Train;
			G.SELECTED_LEAD_PUP = G.SelectedLeadPup.Chase;
			G.BONES_COLLECTED = 96;
			PawPatrol_User.LoadUserData(0);
			PawPatrol_User.GetCurrentUser().GotAchievement(PawPatrol_Achievement.TRAIN_WITH_CHASE);
			PawPatrol_User.GetCurrentUser().SetTrainBadge(PawPatrol_BoneBadge.SILVER);
		};
		List<string> lines = Harness.Run("menus-results-lookout.txt", level, "LevelComplete");
		Assert.Equal(Ryder + "results_tothelookout", After(lines, "tap LookoutButton")[0]);
		Assert.Equal(new[] { "LevelComplete", "LoadingScene", "MissionSelectScreen" }, Scenes(lines));
		// Loading slot 0 again after leaving for the lookout shows the achievement and badge were
		// kept.
		PawPatrol_User.LoadUserData(0);
		Assert.True(PawPatrol_User.GetCurrentUser().HasAchievement(PawPatrol_Achievement.TRAIN_WITH_CHASE));
		Assert.Equal(PawPatrol_BoneBadge.SILVER, PawPatrol_User.GetCurrentUser().GetTrainBadge());

		lines = Harness.Run("menus-results-again.txt", level, "LevelComplete");
		// Play again logs a replay, requests the Train level, and leaves the slot 0 profile in
		// place.
		Assert.Contains("java: com.bravavel.ppsab.PawPatrolActivityExt.logEvent(TRAIN_REPLAY)", lines);
		Assert.True(Asked(lines, "trainPrototype"));
		Assert.True(PawPatrol_User.ProfileExists(0));

		lines = Harness.Run("menus-results-escape.txt", level, "LevelComplete");
		// Escape from the results goes through LoadingScene to the title screen, and afterwards
		// slot 0 holds no profile.
		Assert.Equal(new[] { "LevelComplete", "LoadingScene", "TitleScreen" }, Scenes(lines));
		Assert.False(PawPatrol_User.ProfileExists(0));
	}
}
