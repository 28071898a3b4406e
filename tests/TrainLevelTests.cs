/*
 * Plays the train runner level from input scripts, then checks both the log lines and Probe.Seen.
 * Probe.Seen is the record that Play sets up, noted only on change, of the gameplay state, the pup
 * state and the top speed. Play sets the level, lead pup and tutorial globals before the
 * trainPrototype scene loads. Says accepts any of a pup's alternative lines, and InOrder checks
 * that the given items appear in order. The last tests run outside any scene and check the
 * state-machine, puppet-command and trigger rules that the runs depend on.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Harness;
using G = PawPatrol_Globals;

public class TrainLevelTests
{
	/// <summary>
	/// The landing impact sound and the achievement chime, matched as whole log lines.
	/// </summary>
	const string Land = "sound: audio/fx/footsteps_impacts/impact_generic";
	const string Chime = "sound: audio/fx/misc/victory_chime";

	/// <summary>
	/// Defaults to Chase with no tutorial; the setup runs before the scene loads.
	/// </summary>
	static List<string> Play(string aInput, G.SelectedLeadPup aPup = G.SelectedLeadPup.Chase, bool aTutorial = false)
	{
		return Harness.Run(aInput, () =>
		{
			G.SELECTED_LEVEL = G.SelectedLevel.Train;
			G.SELECTED_LEAD_PUP = aPup;
			G.SHOULD_DO_TUTORIAL = aTutorial;
			// The speed is formatted with "0.#", so 5 gives "max 5" and 5.5 gives "max 5.5"; Probe
			// only adds a note when this text changes.
			Probe.Begin(p => "max " + p.mMaxXVelocity.ToString("0.#"));
		}, "trainPrototype");
	}

	/// <summary>Lines of aPup's voice for the train run, any of aNames (one is picked at random).</summary>
	static string Says(string aPup, params string[] aNames)
	{
		// Example: Says("Chase", "goodwork", "upholdlaws") gives Vo +
		// "Chase/chase_trainrunner_goodwork|" + Vo + "Chase/chase_trainrunner_upholdlaws".
		return string.Join("|", aNames.Select(n => Vo + aPup + "/" + aPup.ToLower() + "_trainrunner_" + n));
	}

	/// <summary>
	/// Both are looked up on each use, so they read the pup and the user present when the run has
	/// ended.
	/// </summary>
	static LeadPup Pup { get { return Object.FindObjectOfType<LeadPup>(); } }
	static PawPatrol_User User { get { return PawPatrol_User.GetCurrentUser(); } }

	[Fact]
	public void FirstRunTutorial()
	{
		List<string> lines = Play("train-tutorial.txt", aTutorial: true);
		InOrder(lines, Vo + "Ryder/ryder_missionsetup_train_intro_chase", "input: tap Backdrop", Says("Chase", "goodwork", "upholdlaws"),
			Says("Chase", "bringontreats", "moretreats"), "input: tap Backdrop", Says("Chase", "support_need"), "input: tap SupportBadge",
			Says("Marshall", "support_imhere", "support_onit"), "sound: audio/fx/footsteps_impacts/running_generic_2");
		// Probe.Seen holds game states, pup states and speed notes in one list; these are the
		// tutorial's jumps and glides before the countdown and the run.
		InOrder(Probe.Seen, "Tutorial", "Jump", "Glide", "Land", "Jump", "Glide", "DoubleJump", "Countdown", "Playing", "AutoWalk");
		// Finishing the tutorial clears the flag and removes the tutorial HUD.
		Assert.False(G.SHOULD_DO_TUTORIAL);
		Assert.Null(GameObject.Find("HudTutorial"));
	}

	[Fact]
	public void SkipTutorialThenRun()
	{
		List<string> lines = Play("train-skip.txt", G.SelectedLeadPup.Marshall, true);
		InOrder(lines, Vo + "Ryder/ryder_missionsetup_train_intro_marshall", "input: tap SkipButton",
			"java: com.bravavel.ppsab.PawPatrolActivityExt.logEvent(TUTORIAL_SKIP)", "sound: audio/fx/footsteps_impacts/running_generic_2");
		InOrder(Probe.Seen, "ScreenWipe", "Tutorial", "Countdown", "Playing", "AutoWalk");
		// After skipping, the pup is past x 10, with its run animation and dust playing.
		Assert.True(Pup.transform.position.x > 10);
		Assert.True(Pup.mPuppetAnimatable.IsPlaying("Run"));
		Assert.True(Pup.mDustParticle.isPlaying);
	}

	[Fact]
	public void JumpAndDoubleJump()
	{
		List<string> lines = Play("train-jump.txt");
		string[] air = { "Jump", "Glide", "DoubleJump", "Glide", "Land", "AutoWalk" };
		// The second search starts after the first Jump, so space marks the jump from the Space
		// key and tap the one from the Backdrop tap.
		int tap = Probe.Seen.IndexOf("Jump"), space = Probe.Seen.IndexOf("Jump", tap + 1);
		// Each jump must run through these six states with nothing between them, from the Jump
		// through to walking again.
		Assert.Equal(air, Probe.Seen.Skip(tap).Take(6));
		Assert.Equal(air, Probe.Seen.Skip(space).Take(6));
		InOrder(lines, "input: tap Backdrop", Land, "input: holdkey Space 0.3", Land);
	}

	[Fact]
	public void OverTheWall()
	{
		List<string> lines = Play("train-wall.txt");
		InOrder(lines, "sound: audio/fx/footsteps_impacts/skid_generic", Says("Chase", "whoa", "whoops", "watchout"), "input: tap Backdrop", Land);
		// The wall stops the pup, which waits for a tap and then jumps forward past x 31.
		InOrder(Probe.Seen, "AutoWalk", "HitWall", "WaitingForJump", "ForwardJump", "Glide", "Land", "AutoWalk");
		Assert.True(Pup.transform.position.x > 31);
	}

	[Fact]
	public void BonesMegaBoneAndSpeedBoost()
	{
		List<string> lines = Play("train-bones.txt");
		// The bones label reads 8 at the end.
		Assert.Equal("8", Find<UILabel>("BonesLabel").text);
		InOrder(lines, "sound: audio/fx/misc/treat_collect_large", Says("Chase", "mega_belly", "mega_pawsome"), Says("Chase", "allright", "policpup"));
		// The mega bone raises the top speed from 5 to 6, then it falls back to 5.
		InOrder(Probe.Seen, "max 5", "max 6", "max 5");
		// Between times the first "max 6" to the next "max 5"; rounded to one decimal it must be
		// 3, so 3.04 passes and 3.06 fails.
		Assert.Equal(3, Probe.Between("max 6", "max 5"), 1);
	}

	[Fact]
	public void SupportPupClearsTheHole()
	{
		List<string> lines = Play("train-impasse.txt");
		// The first tap on the support button finds nothing; after the Backdrop tap, the support
		// button works and Marshall clears the way.
		InOrder(lines, "input: tap SupportButton: nothing to tap", "input: tap Backdrop", "input: tap SupportButton", "sound: audio/fx/misc/button_press",
			Says("Marshall", "support_imhere", "support_onit"), "sound: audio/fx/train/water_spray_loop", "sound: audio/fx/train/boulder_tumble_1",
			Says("Chase", "support_thanks", "support_waytogo"));
		InOrder(Probe.Seen, "AnimatingSupportPup", "Playing");
		// After the support turn the Marshall badge is shown and the Chase badge is not.
		Assert.True(Find<UISprite>("MarshallBadge").enabled && !Find<UISprite>("ChaseBadge").enabled);
		Assert.True(Pup.transform.position.x > 60);
	}

	[Fact]
	public void MissedHoleWaitsForSupport()
	{
		List<string> lines = Play("train-missed.txt");
		InOrder(lines, Says("Chase", "support_tapbadge"), "input: wait 0.5", "input: tap SupportButton", Says("Marshall", "support_imhere", "support_onit"));
		InOrder(Probe.Seen, "WaitingForInteraction", "SlideToStop", "IdleNoOverride", "AnimatingSupportPup", "Playing", "AutoWalk");
		int stop = Probe.Seen.IndexOf("WaitingForInteraction");
		// Take counts the notes from the stop up to the support animation; no Jump may appear
		// among them.
		Assert.DoesNotContain("Jump", Probe.Seen.Skip(stop).Take(Probe.Seen.IndexOf("AnimatingSupportPup") - stop));
		Assert.True(Pup.transform.position.x > 60);
	}

	[Fact]
	public void TappedCharacter()
	{
		List<string> lines = Play("train-character.txt");
		InOrder(lines, "input: tap TrainEngine", "sound: audio/fx/train/train_whistle_toot_toot", Says("Chase", "achievement_horn"), Chime);
		Assert.Single(lines, Chime);
		// The whistle achievement is both earned and marked new, with the chime heard exactly
		// once.
		Assert.True(User.HasAchievement(PawPatrol_Achievement.TRAIN_WHISTLE) && User.HasAchievementNew(PawPatrol_Achievement.TRAIN_WHISTLE));
		// About 2.4 seconds, at one decimal place, from the wait for interaction until play
		// resumes.
		Assert.Equal(2.4f, Probe.Between("WaitingForInteraction", "Playing"), 1);
	}

	[Fact]
	public void PauseAndResume()
	{
		List<string> lines = Play("train-pause.txt");
		string pause = Vo + "Ryder/pause_line";
		// The second pause comes from the Escape key, not the button.
		InOrder(lines, "input: tap PauseButton", pause, "input: tap ResumeButton", "sound: audio/fx/misc/treat_collect_large", "input: key Escape", pause);
		// The game stays paused, with timeScale 0, and the resume button is enabled.
		Assert.Equal(0, Time.timeScale);
		Assert.True(Find<UIPanel>("HudPauseContainer").enabled && Find<UIButton>("ResumeButton").isEnabled);
	}

	[Fact]
	public void PauseToMissions()
	{
		List<string> lines = Play("train-missions.txt");
		InOrder(lines, "input: tap TrainEngine", Chime, "input: tap MissionsButton", "scene: LoadingScene", "scene: MissionSelectScreen");
		// Leaving by the Missions button after the chime does not keep the whistle achievement.
		Assert.False(User.HasAchievement(PawPatrol_Achievement.TRAIN_WHISTLE));
	}

	[Theory]
	[InlineData(G.SelectedLeadPup.Chase, "Chase/chase_trainrunner_onourway", PawPatrol_Achievement.TRAIN_WITH_CHASE, "Marshall_mini_activity")]
	[InlineData(G.SelectedLeadPup.Marshall, "Marshall/marshall_trainrunner_werecomingcali", PawPatrol_Achievement.TRAIN_WITH_MARSHALL, "Chase_mini_activity")]
	public void StartToFinish(G.SelectedLeadPup aPup, string aReminder, PawPatrol_Achievement aRecord, string aMini)
	{
		List<string> lines = Play("train-finish.txt", aPup);
		// The end sting, the achievement log, the lead pup's reminder line and the scene load must
		// come in this order.
		InOrder(lines, "sound: audio/music/pawpatrol_gamemusicv1_endsting", "java: com.bravavel.ppsab.PawPatrolActivityExt.logAchievement(" + aRecord + ")",
			Vo + aReminder, "scene: LoadingScene");
		// The note right after LevelComplete must be Idle, of all three kinds of note.
		Assert.Equal("Idle", Probe.Seen[Probe.Seen.IndexOf("LevelComplete") + 1]);
		// The script collects 102 bones, which earns the silver badge; the next level is the other
		// pup's mini-game.
		Assert.Equal(102, G.BONES_COLLECTED);
		Assert.Equal(PawPatrol_BoneBadge.SILVER, User.GetTrainBadge());
		Assert.True(User.HasAchievement(aRecord));
		Assert.Equal(aMini, G.LEVEL_TO_LOAD);
	}

	// Rules the plays above rest on.

	class Steps : UpdateableState
	{
		/// <summary>
		/// Records every step number it is run with, then passes it to Then so a test can act at a
		/// given step.
		/// </summary>
		public List<int> Got = new List<int>();
		public System.Action<int> Then;
		public override void Execute(int aStep) { Got.Add(aStep); if (Then != null) Then(aStep); }
	}

	/// <summary>Countdown, impasses and pup states act on exact step numbers: each state counts from 0 after it is entered.</summary>
	[Fact]
	public void StatesStepFromZeroAfterEachChange()
	{
		StateController c = new StateController();
		Steps a = ScriptableObject.CreateInstance<Steps>(), b = ScriptableObject.CreateInstance<Steps>();
		// At step 2, a switches the controller to b.
		a.Then = s => { if (s == 2) c.ChangeState(b); };
		c.ChangeState(a);
		// Tracing the five calls: a runs steps 0, 1 and 2 and switches at 2; b then starts again
		// at 0 and runs steps 0 and 1.
		for (int i = 0; i < 5; i++) c.Execute();
		Assert.Equal(new[] { 0, 1, 2 }, a.Got);
		Assert.Equal(new[] { 0, 1 }, b.Got);
	}

	class Tester : Puppet
	{
		/// <summary>
		/// Heard records the commands the puppet itself handles; "jump" also moves it to the Air
		/// state.
		/// </summary>
		public List<string> Heard = new List<string>();
		public Handing Walk, Air;
		protected override void OnPuppetCommand(string aCommand) { Heard.Add(aCommand); if (aCommand == "jump") ChangeState(Air); }
		/// <summary>
		/// Walk is set as the idle state before the first state is entered.
		/// </summary>
		public void Begin(Handing aState) { mIdleState = Walk; ChangeState(aState); }
	}

	/// <summary>Hands "jump" on as the walk and landing states do: completes, then commands the puppet again.</summary>
	class Handing : PuppetState
	{
		public List<string> Got = new List<string>();
		/// <summary>
		/// On "jump" it completes and then sends "jump" back to its puppet, recording each command
		/// it gets.
		/// </summary>
		public override void Command(string aCommand) { Got.Add(aCommand); if (aCommand == "jump") { StateComplete(); mPuppet.Command("jump"); } }
	}

	static Handing State(Tester aPuppet, bool aOverridable)
	{
		Handing s = ScriptableObject.CreateInstance<Handing>();
		// Each state is built from a hashtable; only the overridable flag differs between Walk and
		// Air.
		s.Constructor(new Hashtable { { "puppet", aPuppet }, { "stateType", 0 }, { "stateAnimationName", "Idle" }, { "crossFadeTime", 0f }, { "overridable", aOverridable } });
		return s;
	}

	/// <summary>A command reaches the current state first; an overridable state then lets the puppet take it, unless it moved on
	/// itself (then the puppet hears it once, from the state); a state that is not overridable keeps it.</summary>
	[Fact]
	public void CommandsReachTheStateFirst()
	{
		Tester t = new GameObject("Tester").AddComponent<Tester>();
		// The Animation component is added because the states carry an animation name and
		// cross-fade time.
		t.gameObject.AddComponent<Animation>();
		t.Walk = State(t, true);
		t.Air = State(t, false);
		t.Begin(t.Walk);
		t.Command("fall");
		t.Command("jump");
		t.Command("fall");
		// Tracing the asserts: Walk gets "fall" and "jump"; the puppet hears "fall", then "jump"
		// once, and moves to Air; the last "fall" reaches Air only.
		Assert.Equal(new[] { "fall", "jump" }, t.Walk.Got);
		Assert.Equal(new[] { "fall", "jump" }, t.Heard);
		Assert.Same(t.Air, t.currentState);
		Assert.Equal(new[] { "fall" }, t.Air.Got);
	}

	/// <summary>Impasse triggers and pickups listen to SimpleTrigger's events, raised for any collider with the trigger itself.</summary>
	[Fact]
	public void TriggersTellTheirListeners()
	{
		SimpleTrigger t = new GameObject("Trigger").AddComponent<SimpleTrigger>();
		Collider other = new GameObject("Other").AddComponent<BoxCollider>();
		List<string> heard = new List<string>();
		t.onTriggerEnter += (c, s) => heard.Add("enter " + c.name + " " + (s == t));
		t.onTriggerExit += (c, s) => heard.Add("exit " + c.name);
		// Engine.Send delivers the trigger messages to the trigger's object, as physics would.
		Engine.Send(t.gameObject, "OnTriggerEnter", other);
		Engine.Send(t.gameObject, "OnTriggerExit", other);
		// The enter handler also got the trigger itself as its second argument, so s == t printed
		// True.
		Assert.Equal(new[] { "enter Other True", "exit Other" }, heard);
	}
}
