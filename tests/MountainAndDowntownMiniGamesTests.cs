/*
 * Drives the Rubble, Skye, second Chase and Everest mini-game scenes through recorded input
 * scripts with Harness.Run, then checks the log lines it returns. The checks cover sound and voice
 * cues, their order, and how each run ends. Runs that finish end with LevelComplete. Runs that go
 * wrong instead look up the controllers and objects left in the scene, by name, and check their
 * state. The second Chase game and Everest use StoreKitHandler.MarkPurchasedForTest as setup; the
 * other scenes get no setup.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Harness;

public class MountainAndDowntownMiniGamesTests
{
	[Fact]
	public void RubbleSortsThePile()
	{
		List<string> lines = Harness.Run("mini-rubble.txt", null, "Rubble_mini_activity");
		// Lines are matched whole, so the bucket sound must occur exactly three times in the run,
		// not merely at least three times.
		Assert.Equal(3, lines.Count(l => l == "sound: audio/fx/mountain/dozer_bucket_raise_lower"));
		Assert.DoesNotContain(lines, l => l.Contains("rubble_mini_oops") || l.Contains("rubble_mini_purightleft"));
		VoInOrder(lines, "Rubble/rubble_mini_success", "Rubble/rubble_mini_savedjake", "Ryder/ryder_missiongreeting_pawonaroll");
		LevelComplete(lines);
	}

	[Fact]
	public void RubbleByTilt()
	{
		List<string> lines = Harness.Run("mini-rubble-tilt.txt", null, "Rubble_mini_activity");
		// Sounds is given the two tilts as bounds. The lines kept in wrong must hold a wrong-way
		// prompt and no bucket sound, while the bucket sound does turn up after the second tilt.
		List<string> wrong = Sounds(lines, "tilt 0.5 0 0", "tilt -0.5 0 0");
		Assert.Contains(wrong, l => l.Contains("rubble_mini_oops") || l.Contains("rubble_mini_purightleft"));
		Assert.DoesNotContain("sound: audio/fx/mountain/dozer_bucket_raise_lower", wrong);
		Assert.Contains("sound: audio/fx/mountain/dozer_bucket_raise_lower", Sounds(lines, "tilt -0.5 0 0"));
		RubbleMini_Controller c = Find<RubbleMini_Controller>("RubbleMini");
		// After the one good tilt the controller is back waiting for a click.
		Assert.Equal(RubbleMini_Controller.RubbleMiniStateType.WaitingForClick, c.GetRubbleMiniStateType());
		Assert.Equal(2, c.mSnowballsLeft.Count);
		// Except leaves the snowballs no longer in mSnowballsLeft, and Single throws unless there
		// is exactly one of them, so only one snowball may have left the pile.
		Assert.Null(c.mSnowballs.Except(c.mSnowballsLeft).Single().transform.parent);   // the snowball dropped out of the bucket
	}

	[Fact]
	public void SkyeSortsThePile()
	{
		List<string> lines = Harness.Run("mini-skye.txt", null, "Skye_mini_activity_2");
		// Three log impacts and no "log: WRONG" line anywhere in the run.
		Assert.Equal(3, lines.Count(l => l == "sound: audio/fx/mountain/log_impact_1"));
		Assert.DoesNotContain("log: WRONG", lines);
		VoInOrder(lines, "Skye/skye_mini_success", "Ryder/ryder_missiongreeting_pawonaroll");
		LevelComplete(lines);
	}

	[Fact]
	public void SkyeWrongSignKeepsThePiece()
	{
		List<string> lines = Harness.Run("mini-skye-wrong.txt", null, "Skye_mini_activity_2");
		// A wrong sign may be answered by any of these three voice lines; the check passes if one
		// of them is among the sounds after the hold.
		string[] wrong = { "Skye/skye_mini_oops", "Skye/skye_mini_intro_smalllarge", "Skye/skye_mini_logthere" };
		Assert.Contains(Sounds(lines, "hold RightSign 0.2"), l => wrong.Any(w => l == Vo + w));
		SkyeMini_Controller c = Find<SkyeMini_Controller>("SkyeMini");
		// The controller is back waiting for a sign, and the helicopter still carries the piece
		// named "Log".
		Assert.Equal(SkyeMini_Controller.SkyeMiniStateType.WaitingforSign, c.GetSkyeMiniStateType());
		Assert.Equal("Log", Find<SkyeMiniHelicopter>("Helicopter").mCarryingDebris.name);
	}

	[Fact]
	public void ChaseWinchAndPatterns()
	{
		List<string> lines = Harness.Run("mini-chase2.txt", StoreKitHandler.MarkPurchasedForTest, "Chase_mini_activity_2");
		const string C = "Downtown/chase_mini2_";
		// The intro parts are checked in order, then the prompt to drag the winch.
		VoInOrder(lines, C + "intro_A", C + "intro_B", C + "intro_C", C + "dragwinch");
		// Index 0 is the first sound after the drag, so the click must come before any other
		// sound.
		Assert.Equal("sound: winch_click", Sounds(lines, "drag WinchContainer WinchDropTarget")[0]);
		// round 1 (blue, blue, yellow): the pattern is spoken slot by slot, then the closing prompt
		VoInOrder(lines, C + "hint_pattern_leading", C + "blue_lead", C + "blue_lead", C + "yellow", C + "blue_lead", C + "blue_lead",
			C + "yellow", C + "blue_lead", C + "blue_lead", C + "nextcolor1");
		// Counts over the whole run: six correct-answer sounds and three car pulls.
		Assert.Equal(6, lines.Count(l => l == "sound: dash_correct"));
		Assert.Equal(3, lines.Count(l => l == "sound: car_pull"));
		// The cutscene lines must alternate with the prompts for the next colour, ending with the
		// conclusion.
		VoInOrder(lines, C + "cutscene_progress", C + "nextcolor2", C + "cutscene_heaveho", C + "nextcolor3", C + "cutscene_outsnowbank",
			C + "cutscene_savedmayor", C + "conclusion");
		LevelComplete(lines);
	}

	[Fact]
	public void ChaseWinchDroppedElsewhereSpringsBack()
	{
		List<string> lines = Harness.Run("mini-chase2-winch.txt", StoreKitHandler.MarkPurchasedForTest, "Chase_mini_activity_2");
		// With the winch dropped off the target, no click is logged anywhere.
		Assert.DoesNotContain("sound: winch_click", lines);
		GameObject winch = GameObject.Find("WinchContainer");
		// The winch ends at this exact position and back under the object named "Root".
		Assert.Equal(new Vector3(6.2f, 2.2f, -2.5f), winch.transform.position);
		Assert.Equal("Root", winch.transform.parent.name);
	}

	[Fact]
	public void ChaseWrongColourHints()
	{
		List<string> lines = Harness.Run("mini-chase2-wrong.txt", StoreKitHandler.MarkPurchasedForTest, "Chase_mini_activity_2");
		const string C = "Downtown/chase_mini2_";
		// The first wrong tap yields exactly two sounds, the wrong-colour hint and then
		// dash_wrong, with nothing else until the wait.
		Assert.Equal(new[] { Vo + C + "hint_wrongcolor", "sound: dash_wrong" }, Sounds(lines, "tap button_0", "wait 2"));
		// The second wrong tap brings the oops line, and the pattern is then spoken again from its
		// start.
		VoInOrder(Sounds(lines, "tap button_3", "tap button_2"), C + "hint_oops", C + "hint_pattern_leading", C + "blue_lead", C + "nextcolor1");
		List<string> third = Sounds(lines, "tap button_2");
		// StartsWith lets any line beginning with the buttonweneed hint count as the first sound
		// of the third wrong tap; the last sound must be the tap-it prompt.
		Assert.StartsWith(Vo + C + "hint_buttonweneed", third[0]);
		Assert.Equal(Vo + C + "hint_tapit", third.Last());
		Assert.True(GameObject.Find("button_1").transform.Find("Glow").gameObject.activeSelf);   // yellow, the one needed
		// None of the wrong taps ever produced a correct-answer sound.
		Assert.DoesNotContain("sound: dash_correct", lines);
	}

	[Fact]
	public void EverestClimbs()
	{
		List<string> lines = Harness.Run("mini-everest.txt", StoreKitHandler.MarkPurchasedForTest, "Everest_mini_activity");
		const string E = "Downtown/everest_mini_";
		// The intro and instruction lines are checked in order only; other voice lines may fall
		// between them.
		VoInOrder(lines, E + "intro_A", E + "intro_C", E + "instruction_A", E + "instruction_F");
		// Three grapple connections in the run.
		Assert.Equal(3, lines.Count(l => l == "sound: audio/fx/misc/grapple_connect"));
		VoInOrder(lines, E + "woohoo", E + "safechickaletta", E + "savedchickaletta");
		LevelComplete(lines);
	}

	[Fact]
	public void EverestMissHints()
	{
		List<string> lines = Harness.Run("mini-everest-miss.txt", StoreKitHandler.MarkPurchasedForTest, "Everest_mini_activity");
		// The misses never connect the grapple.
		Assert.DoesNotContain("sound: audio/fx/misc/grapple_connect", lines);
		// Sounds after SkipButton must bring the three dotted-line hints, in order.
		VoInOrder(Sounds(lines, "tap SkipButton"), "Downtown/everest_mini_hint_dottedline", "Downtown/everest_mini_hint_dottedline2",
			"Downtown/everest_mini_hint_dottedline3");
		Assert.NotNull(GameObject.Find("TargetIndicator0"));   // shown on the third miss
	}

	[Fact]
	public void EverestTurnsToTheNextLedge()
	{
		// The last argument of Assert.Equal is a precision, so the y position and the angle are
		// each rounded to one decimal place before being compared.
		Harness.Run("mini-everest-turn.txt", StoreKitHandler.MarkPurchasedForTest, "Everest_mini_activity");
		Assert.Equal(6.2, GameObject.Find("Everest").transform.position.y, 1);   // on the row-1 ledge
		Assert.Equal(160, GameObject.Find("Everest").transform.eulerAngles.y, 1);   // facing the top ledge, on the left
	}
}
