/*
 * Plays each mission scene through Harness.Run with an input script, then checks the logged lines,
 * the states Probe saw and the scene objects left behind. Play is the shared entry point: its
 * setup action picks the level and lead pup, turns the tutorial off and sets the reported memory
 * size, and for Downtown it marks the purchase and seeds the random generator. The assertions run
 * after Run returns, so objects found by name, the static globals and the current user all belong
 * to the run that just ended. A test that calls Play twice therefore reads only the second run's
 * world after the second call.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Harness;
using G = PawPatrol_Globals;

public class LevelsTests
{
	/// <summary>
	/// Gives "off" when physics ignores collisions between the character layer and aLayer, and "on"
	/// otherwise, so a Probe line shows whether the pup can hit buildings and cliffs at that
	/// moment.
	/// </summary>
	static string On(int aLayer) { return Physics.GetIgnoreLayerCollision(PawPatrol_Layers.CHARACTER_LAYER, aLayer) ? "off" : "on"; }

	/// <summary>
	/// CharactersAndGround expects exactly four of these, and each of its cases lists four
	/// achievements.
	/// </summary>
	const string Chime = "sound: audio/fx/misc/victory_chime";

	/// <summary>Downtown is marked paid and shuffled with aSeed: its scripts are written for seed 8's order (the snow wall,
	/// seesaw and awning).</summary>
	static List<string> Play(string aInput, G.SelectedLevel aLevel, G.SelectedLeadPup aPup, int aMemory = 2048, int aSeed = 8)
	{
		// Dock is the one level whose scene name does not come from its enum name; the others are
		// lowercased, so Mountain gives "mountainPrototype" and Downtown gives
		// "downtownPrototype".
		string scene = aLevel == G.SelectedLevel.Dock ? "pierPrototype" : aLevel.ToString().ToLower() + "Prototype";
		// The lambda is passed to the run as its setup action, so these globals are in place for
		// the scene named above.
		return Harness.Run(aInput, () =>
		{
			G.SELECTED_LEVEL = aLevel;
			G.SELECTED_LEAD_PUP = aPup;
			// With the tutorial flag cleared, the scripts drive the level itself and not its
			// tutorial.
			G.SHOULD_DO_TUTORIAL = false;
			// The default of 2048 keeps the normal path; StoreFrontOnLowMemory passes 256 to reach
			// the low-memory branch.
			Engine.SystemMemorySize = aMemory;
			// Only Downtown needs the purchase mark, because DowntownStaysShutUnbought shows it is
			// refused otherwise. The seed fixes the shuffle: 8 gives the order the Downtown
			// scripts expect, and ShuffledSegments also tries 0.
			if (aLevel == G.SelectedLevel.Downtown) { StoreKitHandler.MarkPurchasedForTest(); Random.seed = aSeed; }
			// Sets the text Probe records for the pup. z is rounded to one decimal, so -0.47 gives
			// Round(-4.7) = -5, then -0.5, shown as "z -0.5". Adding 0f turns -0 into +0, so a pup
			// near zero reads "z 0", which is the form DepthLanes compares against.
			Probe.Begin(p => "z " + (Mathf.Round(p.transform.position.z * 10) / 10 + 0f) + " buildings " + On(PawPatrol_Layers.BUILDINGS_LAYER) + " cliffs " + On(PawPatrol_Layers.CLIFFS_LAYER));
		}, scene);
	}

	/// <summary>
	/// Finds the lead pup in the scene of the most recent run, so it is meaningful only after Play.
	/// </summary>
	static LeadPup Pup { get { return Object.FindObjectOfType<LeadPup>(); } }
	static PawPatrol_User User { get { return PawPatrol_User.GetCurrentUser(); } }

	/// <summary>
	/// Checks HasAchievementNew, not the HasAchievement that StartToFinish uses, and names the
	/// first achievement that is missing.
	/// </summary>
	static void Achieved(params PawPatrol_Achievement[] aAchievements)
	{
		foreach (PawPatrol_Achievement a in aAchievements) Assert.True(User.HasAchievementNew(a), a + " not recorded");
	}

	/// <summary>
	/// Each case gives the input script, level, lead pup, impasse count, bone total, run
	/// achievement and the scene name of the mini-game that follows.
	/// </summary>
	[Theory]
	[InlineData("levels-mountain-rubble.txt", G.SelectedLevel.Mountain, G.SelectedLeadPup.Rubble, 3, 99, PawPatrol_Achievement.MTN_WITH_RUBBLE, "Skye_mini_activity_2")]
	[InlineData("levels-mountain-skye.txt", G.SelectedLevel.Mountain, G.SelectedLeadPup.Skye, 3, 100, PawPatrol_Achievement.MTN_WITH_SKYE, "Rubble_mini_activity")]
	[InlineData("levels-pier-rocky.txt", G.SelectedLevel.Dock, G.SelectedLeadPup.Rocky, 4, 100, PawPatrol_Achievement.PIER_WITH_ROCKY, "Zuma_mini_activity")]
	[InlineData("levels-pier-zuma.txt", G.SelectedLevel.Dock, G.SelectedLeadPup.Zuma, 4, 100, PawPatrol_Achievement.PIER_WITH_ZUMA, "Rocky_mini_activity")]
	[InlineData("levels-downtown-chase.txt", G.SelectedLevel.Downtown, G.SelectedLeadPup.Chase, 3, 100, PawPatrol_Achievement.DWTN_WITH_CHASE, "Everest_mini_activity")]
	[InlineData("levels-downtown-everest.txt", G.SelectedLevel.Downtown, G.SelectedLeadPup.Everest, 3, 100, PawPatrol_Achievement.DWTN_WITH_EVEREST, "Chase_mini_activity_2")]
	public void StartToFinish(string aInput, G.SelectedLevel aLevel, G.SelectedLeadPup aPup, int aImpasses, int aBones, PawPatrol_Achievement aRecord, string aMini)
	{
		List<string> lines = Play(aInput, aLevel, aPup);
		// Impasses are counted two ways: button-press sounds here and AnimatingSupportPup states
		// in the next line. Both counts must equal aImpasses.
		Assert.Equal(aImpasses, lines.Count(l => l == "sound: audio/fx/misc/button_press"));
		Assert.Equal(aImpasses, Probe.Seen.Count(s => s == "AnimatingSupportPup"));
		// 99 or 100 bones give SILVER in every case below.
		Assert.Equal(aBones, G.BONES_COLLECTED);
		// Downtown is the final else, so any level other than Mountain or Dock reads the Downtown
		// badge.
		PawPatrol_BoneBadge badge = aLevel == G.SelectedLevel.Mountain ? User.GetMountainBadge() : aLevel == G.SelectedLevel.Dock ? User.GetPierBadge() : User.GetDowntownBadge();
		Assert.Equal(PawPatrol_BoneBadge.SILVER, badge);
		Assert.True(User.HasAchievement(aRecord));
		// The achievement must reach the Java log call before LoadingScene, and LoadingScene must
		// come before the mini-game scene.
		InOrder(lines, "java: com.bravavel.ppsab.PawPatrolActivityExt.logAchievement(" + aRecord + ")", "scene: LoadingScene", "scene: " + aMini);
	}

	/// <summary>
	/// Each case lists four character achievements, plus inputs and sounds that must appear in that
	/// order; the level-specific scene checks follow.
	/// </summary>
	[Theory]
	[InlineData("levels-mountain-characters.txt", G.SelectedLevel.Mountain, G.SelectedLeadPup.Rubble,
		new[] { PawPatrol_Achievement.MTN_CHICKALETTA, PawPatrol_Achievement.MTN_MAYOR, PawPatrol_Achievement.MTN_SNOW_MONSTER, PawPatrol_Achievement.MTN_MARSHALL },
		new[] { "input: tap MarshallSled", "sound: audio/vo/US/Marshall/marshall_trainrunner_whoa", "sound: audio/vo/US/Marshall/marshall_jakerunner_achievement_imokay" })]
	[InlineData("levels-pier-characters.txt", G.SelectedLevel.Dock, G.SelectedLeadPup.Zuma,
		new[] { PawPatrol_Achievement.PIER_WALLY, PawPatrol_Achievement.PIER_CAPTAIN, PawPatrol_Achievement.PIER_TURTLES, PawPatrol_Achievement.PIER_MARSHALL },
		new[] { "input: tap Wally", "sound: audio/fx/pier/walrus", "sound: audio/fx/pier/metal_bucket", "input: tap MarshallNet",
			"sound: audio/vo/US/Marshall/marshall_bayrunner_achievement_catch", "sound: audio/fx/pier/whale_spray_loop" })]
	[InlineData("levels-downtown-characters.txt", G.SelectedLevel.Downtown, G.SelectedLeadPup.Chase,
		new[] { PawPatrol_Achievement.DWTN_ROBOPUP, PawPatrol_Achievement.DWTN_CALI, PawPatrol_Achievement.DWTN_RUBBLE, PawPatrol_Achievement.DWTN_MARSHALL },
		new[] { "input: tap RoboPup", "sound: audio/fx/misc/robot_pup", "sound: pup_pup_boogie", "input: tap DwtnMarshall",
			"sound: audio/vo/US/Marshall/marshall_jakerunner_achievement_imokay" })]
	public void CharactersAndGround(string aInput, G.SelectedLevel aLevel, G.SelectedLeadPup aPup, PawPatrol_Achievement[] aRecords, string[] aOrder)
	{
		List<string> lines = Play(aInput, aLevel, aPup);
		Achieved(aRecords);
		Assert.Equal(4, lines.Count(l => l == Chime));
		InOrder(lines, aOrder);
		// Mountain: both snow bursts are still playing, Frost is shown, the snowman's head is
		// parented to the pup's head point, the snowball model is hidden, and Probe saw a "Shake".
		if (aLevel == G.SelectedLevel.Mountain)
		{
			Assert.True(Find<PawPatrol_Avalanche>("Avalanche").mSnowExplosion.isPlaying);
			Assert.True(Find<PawPatrol_SnowPile>("SnowPile").mSnowExplosion.isPlaying && Find<UIPanel>("Frost").enabled);
			Assert.Same(Pup.mHeadLocation.transform, Find<PawPatrol_Snowman>("Snowman").mSnowmanHead.transform.parent);
			Assert.False(Find<PawPatrol_SnowballRolling>("Snowball").mSnowballModel.activeSelf);
			Assert.Contains("Shake", Probe.Seen);
		}
		else if (aLevel == G.SelectedLevel.Dock)
		{
			// The seagull has flown above y 2; GroundObjectsMoveWhileJumpHeld asks for more than
			// 7.
			Assert.True(GameObject.Find("SeagullFlight").transform.position.y > 2);
			Assert.True(Find<PawPatrol_Whale>("Whale").mParticles.isPlaying);
			Assert.True(Find<Animator>("ConeA").GetBool("Fall") && Find<Animator>("ConeB").GetBool("Fall"));
		}
		else
		{
			// The state name of the penguin's animator, read through CurrentState.
			Assert.Equal("Penguin_6", Find<Animator>("Penguin6").CurrentState);
			Assert.True(Find<Animator>("Turbot").GetBool("Fall"));
		}
	}

	[Fact]
	public void PierWaterSplashesAndSwims()
	{
		List<string> lines = Play("levels-pier-water.txt", G.SelectedLevel.Dock, G.SelectedLeadPup.Zuma);
		string swim = "sound: audio/fx/footsteps_impacts/swimming_1", run = "sound: audio/fx/footsteps_impacts/running_generic_2";
		// The crane and the dive come before the first swim step, and the support tap comes before
		// a later run step.
		InOrder(lines, "sound: audio/fx/pier/rocky_crane_1", "sound: audio/fx/misc/water_dive", swim, "input: tap SupportButton", run);
		// The last footstep is a running one, so swimming sounds stopped after the pup left the
		// water.
		Assert.Equal(run, lines.Last(l => l == swim || l == run));
		InOrder(Probe.Seen, "Glide", "Land", "AutoWalk", "WaitingForInteraction");
		Level_BayLevel level = Find<Level_BayLevel>("World");
		Assert.True(level.mEnterWaterParticle.isPlaying && !level.mSwimmingParticle.isPlaying);
		// The swimming particle is left where the water stretch ends, between x 165 and 170.
		Assert.InRange(level.mSwimmingParticle.transform.position.x, 165, 170);
		Assert.False(level.mSwimming || Pup.mInWater);
		Assert.True(Pup.transform.position.x > 175);
		// Precision 2 means y must round to 0.00.
		Assert.Equal(0, Pup.transform.position.y, 2);
	}

	[Fact]
	public void DepthLanes()
	{
		Play("levels-mountain-lanes.txt", G.SelectedLevel.Mountain, G.SelectedLeadPup.Rubble);
		// The pup leaves the lane at z 0 for z -0.5 and comes back. Buildings and cliffs are only
		// collidable while it is at -0.5.
		InOrder(Probe.Seen, "z 0 buildings off cliffs off", "z -0.5 buildings on cliffs on", "z 0 buildings off cliffs off");
		Assert.True(Pup.transform.position.x > 62);
	}

	[Fact]
	public void ShuffledSegments()
	{
		Play("levels-downtown-segments.txt", G.SelectedLevel.Downtown, G.SelectedLeadPup.Chase);
		// The start and end segments are excluded, and the middle ones are sorted by x so their
		// order is the laid-out order.
		PawPatrol_LevelSegment[] middle = Object.FindObjectsOfType<PawPatrol_LevelSegment>().Where(s => !s.mIsStart && !s.mIsEnd).OrderBy(s => s.transform.position.x).ToArray();
		Assert.Equal(new[] { "SegmentSnowWall", "SegmentSeesaw", "SegmentAwning" }, middle.Select(s => s.name));
		// The first middle segment starts at x 30. Each later one must start where the one before
		// ends, compared to 3 decimals.
		Assert.Equal(30, middle[0].mSegmentStart.transform.position.x, 3);
		for (int i = 1; i < middle.Length; i++) Assert.Equal(middle[i - 1].mSegmentEnd.transform.position.x, middle[i].mSegmentStart.transform.position.x, 3);
		// After the layout no object named SegmentStart is left in the scene.
		Assert.Null(GameObject.Find("SegmentStart"));
		// The first child is active on the seesaw (second) and inactive on the awning (third and
		// last).
		Assert.True(middle[1].transform.GetChild(0).gameObject.activeSelf);
		Assert.False(middle[2].transform.GetChild(0).gameObject.activeSelf);
		// Of the interaction and Playing states, the last one seen must be WaitingForInteraction.
		Assert.Equal("WaitingForInteraction", Probe.Seen.Last(s => s.EndsWith("Interaction") || s == "Playing"));
		// Another seed lays another segment last, not always the first middle one (the awning).
		Play("levels-downtown-segments.txt", G.SelectedLevel.Downtown, G.SelectedLeadPup.Chase, aSeed: 0);
		// With seed 0 the seesaw is laid last, not the awning.
		Assert.Equal("SegmentSeesaw", Object.FindObjectsOfType<PawPatrol_LevelSegment>().Where(s => !s.mIsStart && !s.mIsEnd).OrderBy(s => s.transform.position.x).Last().name);
	}

	/// <summary>
	/// 256 MB must strip the store front's render setup; 2048 must keep it.
	/// </summary>
	[Theory]
	[InlineData(256, true)]
	[InlineData(2048, false)]
	public void StoreFrontOnLowMemory(int aMemory, bool aRemoved)
	{
		Play("levels-downtown-lowmem.txt", G.SelectedLevel.Downtown, G.SelectedLeadPup.Chase, aMemory);
		// Passing true includes inactive children, so the store front is found even when it is
		// switched off; [0] throws if there is none.
		PupPupBoogieStoreFront store = GameObject.Find("SegmentEnd").GetComponentsInChildren<PupPupBoogieStoreFront>(true)[0];
		// Removed means every TV plane is null and the render setup is null. All is true for an
		// empty plane array.
		Assert.Equal(aRemoved, store.mTVRenderPlane.All(t => t == null) && store.mRenderToTextureSetup == null);
	}

	// Rules the plays above rest on.

	/// <summary>A ground object reacts to the pup coming down on it (gliding), not only to a run over it.</summary>
	[Fact]
	public void GroundObjectLandedOn()
	{
		List<string> lines = Play("levels-mountain-landed.txt", G.SelectedLevel.Mountain, G.SelectedLeadPup.Rubble);
		// The avalanche sound comes before the landing impact, which shows the avalanche starts on
		// the glide down and not from a run.
		InOrder(lines, "input: tap Backdrop", "sound: audio/fx/mountain/avalanche", "sound: audio/fx/footsteps_impacts/impact_snow_light");
		Assert.True(Find<PawPatrol_Avalanche>("Avalanche").mSnowExplosion.isPlaying);
	}

	/// <summary>Ground objects go on moving while the jump key is held: the seagull, run over, climbs through the hold.</summary>
	[Fact]
	public void GroundObjectsMoveWhileJumpHeld()
	{
		Play("levels-pier-jumpheld.txt", G.SelectedLevel.Dock, G.SelectedLeadPup.Zuma);
		Assert.True(GameObject.Find("SeagullFlight").transform.position.y > 7);
	}

	/// <summary>Support called before the missed trigger: the pup still halts there until the support pup is done, then runs
	/// on; the impasse does not count as missed (no reminder).</summary>
	[Fact]
	public void SupportInTimeHaltsAtTheMissedTrigger()
	{
		List<string> lines = Play("levels-mountain-intime.txt", G.SelectedLevel.Mountain, G.SelectedLeadPup.Rubble);
		// The support pup animates first, then the lead slides to a stop, then play resumes and it
		// walks on.
		InOrder(Probe.Seen, "AnimatingSupportPup", "SlideToStop", "Playing", "AutoWalk");
		Assert.False(Find<LogJamImpasse>("LogJam").WasMissed());
		Assert.DoesNotContain("sound: audio/vo/US/Rubble/rubble_jakerunner_support_tapbadge", lines);
		Assert.True(Pup.transform.position.x > 50);
	}

	/// <summary>The Downtown mission is the purchase: a start that skips the mission select opens neither it nor its
	/// results unbought, and says only that.</summary>
	[Fact]
	public void DowntownStaysShutUnbought()
	{
		// Both entry points are tried: the level scene itself and its results scene.
		foreach (string scene in new[] { "downtownPrototype", "LevelComplete" })
		{
			// Calls Harness.Run directly rather than Play, so only the level is set and Downtown
			// stays unbought.
			List<string> lines = Harness.Run("levels-downtown-unbought.txt", () => G.SELECTED_LEVEL = G.SelectedLevel.Downtown, scene);
			// The only line allowed is the refusal; no scene line appears at all, not even one for
			// the starting scene.
			Assert.Equal(new[] { "not purchased: " + scene }, lines.Where(l => l.StartsWith("not purchased: ") || l.Contains("scene: ")));
		}
	}
}
