/*
 * Runs the Chase, Marshall, Rocky and Zuma mini-games, and the pause menu of all eight mini-game
 * scenes, from input scripts through Harness.Run. Most checks read voice and sound lines from the
 * returned log, often narrowed with Sounds to the part after an input. Runs that go wrong then
 * look up controllers and objects by name and check their state, such as the current mini-game
 * state or which item sprites are lit. A reaction may be any one of a few voice lines, so Any and
 * the RockyGood, RockyWrong and ZumaGood arrays accept any of them.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Harness;

public class TrainAndBayMiniGamesTests
{
	/// <summary>
	/// Example: Any(l, "Chase/chase_mini_oops", "Chase/chase_mini_notthere") is true when l equals
	/// Vo plus either name. With no names it is false.
	/// </summary>
	static bool Any(string aLine, params string[] aSounds) { return aSounds.Any(s => aLine == Vo + s); }

	[Fact]
	public void ChaseFindsCali()
	{
		List<string> lines = Harness.Run("mini-chase.txt", null, "Chase_mini_activity");
		VoInOrder(lines, "Chase/chase_mini_intro_cali", "Chase/chase_mini_intro_B", "Chase/chase_mini_intro_C", "Chase/chase_mini_5",
			"Chase/chase_mini_greenapples", "Chase/chase_mini_sniff", "Chase/chase_mini_aacchoooo", "Chase/chase_mini_6",
			"Chase/chase_mini_greenapples", "Chase/chase_mini_sniff", "Chase/chase_mini_ahhh_relief", "Chase/chase_mini_wefoundcali",
			"Ryder/ryder_missiongreeting_pawonaroll");
		// Single fails on zero as well as on two, so exactly one sneeze line is logged.
		Assert.Single(lines, Vo + "Chase/chase_mini_aacchoooo");   // the last tree: Cali falls without a sneeze
		LevelComplete(lines);
	}

	[Fact]
	public void ChaseCaliGlidesToChase()
	{
		Harness.Run("mini-chase-fall.txt", null, "Chase_mini_activity");
		Vector3 pup = GameObject.Find("LeadPup").transform.position;
		// Cali must end within one unit of the point 1.5 to the right of the lead pup.
		Assert.True(Vector3.Distance(GameObject.Find("Cali").transform.position, pup + new Vector3(1.5f, 0, 0)) < 1);
	}

	[Fact]
	public void ChasePausedTreesBlocked()
	{
		List<string> lines = Harness.Run("mini-chase-paused.txt", null, "Chase_mini_activity");
		// While paused, the tap aimed at the tree hits TreeBlocker instead.
		Assert.Contains("input: tap Tree5Green: hit TreeBlocker", lines);
		// No counting praise is heard between the paused tap and the resume, and the sniff line
		// follows the resume.
		Assert.DoesNotContain(Sounds(lines, "tap Tree5Green", "tap ResumeButton"), l => l.Contains("greatcounting"));
		Assert.Contains(Vo + "Chase/chase_mini_sniff", Sounds(lines, "tap ResumeButton"));
	}

	[Fact]
	public void ChaseTapsThatDoNotCount()
	{
		List<string> lines = Harness.Run("mini-chase-wrong.txt", null, "Chase_mini_activity");
		ChaseMini_Controller c = Find<ChaseMini_Controller>("ChaseMini_Controller");
		// The wrong taps leave the correct tree and the waiting state unchanged.
		Assert.Equal("Tree5Green", c.GetCurrentLevelSegment().GetCorrectTree().name);
		Assert.Equal(ChaseMini_Controller.ChaseMiniStateType.WaitingForTreeClick, c.GetChaseMiniStateType());
		Assert.DoesNotContain(Sounds(lines, "tap Tree5Green", "tap Tree3Red"), l => l.Contains("greatcounting") || l.Contains("_yes"));
		// Index 0: the first sound after the red tree must be one of the two wrong-tree lines.
		Assert.True(Any(Sounds(lines, "tap Tree3Red")[0], "Chase/chase_mini_oops", "Chase/chase_mini_notthere"));
		// A later tap on another red tree gets no sound at all.
		Assert.Empty(Sounds(lines, "tap Tree4Red"));
		// Cali is still above height 3.
		Assert.True(GameObject.Find("Cali").transform.position.y > 3);
	}

	[Fact]
	public void MarshallHosesBoulders()
	{
		List<string> lines = Harness.Run("mini-marshall.txt", null, "Marshall_mini_activity");
		VoInOrder(lines, "Marshall/marshall_mini_intro_drag", "Marshall/marshall_mini_morerocks", "Marshall/marshall_mini_success",
			"Ryder/ryder_missiongreeting_pawonaroll");
		Assert.Single(lines, Vo + "Marshall/marshall_mini_morerocks");   // not after the last segment
		// One of these three idle lines must appear somewhere in the run.
		Assert.Contains(lines, l => Any(l, "Marshall/marshall_mini_dragupanddown_alt", "Marshall/marshall_mini_doyourbest", "Marshall/marshall_mini_hosingaround"));
		Assert.Contains("sound: audio/fx/train/water_spray_loop", lines);
		LevelComplete(lines);
	}

	[Fact]
	public void MarshallNextBoulderWaits()
	{
		List<string> lines = Harness.Run("mini-marshall-early.txt", null, "Marshall_mini_activity");
		Assert.Contains("sound: audio/fx/train/water_spray_loop", lines);   // the hose was on it
		// Boulder4 is still at this exact position, though the hose was running.
		Assert.Equal(new Vector3(14, 0.5f, 0), GameObject.Find("Boulder4").transform.position);
	}

	[Fact]
	public void MarshallHintWhenIdle()
	{
		List<string> sounds = Sounds(Harness.Run("mini-marshall-hint.txt", null, "Marshall_mini_activity"));
		// ^2 and ^1 index the last two sounds: the drag intro, then one of the two hint lines.
		Assert.Equal(Vo + "Marshall/marshall_mini_intro_drag", sounds[^2]);
		Assert.True(Any(sounds[^1], "Marshall/marshall_mini_intro_usehose", "Marshall/marshall_mini_drag_hint"));
	}

	static readonly string[] RockyGood = { "Rocky/rocky_mini_righton", "Rocky/rocky_mini_goodthinking", "Rocky/rocky_mini_pawsome", "Rocky/rocky_mini_greatsorting" };
	static readonly string[] RockyWrong = { "Rocky/rocky_mini_tryagain", "Rocky/rocky_mini_notright", "Rocky/rocky_mini_nope" };

	[Fact]
	public void RockySortsTrash()
	{
		List<string> lines = Harness.Run("mini-rocky.txt", null, "Rocky_mini_activity");
		// Index 0 means each wrong bin or animal must be answered first by a wrong line.
		Assert.True(Any(Sounds(lines, "hold RecyclingBin 0.02")[0], RockyWrong));
		Assert.True(Any(Sounds(lines, "hold Turtle 0.02")[0], RockyWrong));
		Assert.True(Any(Sounds(lines, "hold Fish 0.02")[0], RockyWrong));
		// Five praise lines over the run, whichever of the four was played each time.
		Assert.Equal(5, lines.Count(l => Any(l, RockyGood)));
		VoInOrder(lines, "Rocky/rocky_mini_youdidit", "Rocky/rocky_mini_shipshape", "Ryder/ryder_missiongreeting_pawonaroll");
		LevelComplete(lines);
	}

	[Fact]
	public void RockyKeepsItemOnWrongBin()
	{
		List<string> lines = Harness.Run("mini-rocky-wrong.txt", null, "Rocky_mini_activity");
		RockyMini_Controller c = Find<RockyMini_Controller>("RockyMini_Controller");
		// After the wrong bin the controller still waits for a bin, and the boot it holds is not
		// collected.
		Assert.Equal(RockyMini_Controller.RockyMiniStateType.WaitingForBin, c.GetRockyMiniStateType());
		Assert.Equal("Boot", c.mCurrentObject.name);
		Assert.False(c.mCurrentObject.mCollected);
		Assert.True(Any(Sounds(lines, "hold RecyclingBin 0.02")[0], RockyWrong));
		// another floating object while holding one: the reminder
		Assert.True(Any(Sounds(lines, "hold Tire 0.02")[0], "Rocky/rocky_mini_reminder", "Rocky/rocky_mini_drag_hint_bin"));
	}

	static readonly string[] ZumaGood = { "Zuma/zuma_mini_sweetfind", "Zuma/zuma_mini_greatcatch", "Zuma/zuma_mini_dude", "Zuma/zuma_mini_cleaner" };

	[Fact]
	public void ZumaFindsFive()
	{
		List<string> lines = Harness.Run("mini-zuma.txt", null, "Zuma_mini_activity");
		Assert.Equal(5, lines.Count(l => Any(l, ZumaGood)));
		VoInOrder(lines, "Zuma/zuma_mini_greatjob", "Zuma/zuma_mini_success", "Ryder/ryder_missiongreeting_pawonaroll");
		LevelComplete(lines);
	}

	[Fact]
	public void ZumaAnimalsAreWrong()
	{
		List<string> lines = Harness.Run("mini-zuma-wrong.txt", null, "Zuma_mini_activity");
		string[] wrong = { "Zuma/zuma_mini_notthat", "Zuma/zuma_mini_nope" };
		foreach (string a in new[] { "Fish", "Starfish", "Turtle" })
		{
			// Each animal is answered by a wrong line, and is still marked as found.
			Assert.True(Any(Sounds(lines, "hold " + a + " 0.1")[0], wrong));
			Assert.True(Find<ZumaMini_Object>(a).mFound);
		}
		Assert.True(GameObject.Find("Fish").transform.position.x > 0);   // swam off
		// The jar then counts and gets a praise line.
		Assert.True(Any(Sounds(lines, "hold Jar 0.1")[0], ZumaGood));
		ZumaMini_Controller c = Find<ZumaMini_Controller>("ZumaMini_Controller");
		Assert.Equal(ZumaMini_Controller.ZumaMiniStateType.Searching, c.GetZumaMiniStateType());
		// Exactly one HUD item sprite is lit, and its name is "jug_on".
		Assert.Equal(new[] { "jug_on" }, c.mHud.mItemSprites.Select(s => s.spriteName).Where(n => n.EndsWith("_on")));
		// The countdown number at index 1 is shown.
		Assert.True(c.mHud.mCountdownNumbers[1].enabled);
	}

	/// <summary>The pause of every mini-game (Everest's controller reads no Escape, so it pauses twice only).</summary>
	[Theory]
	[InlineData("Chase_mini_activity", 3)]
	[InlineData("Marshall_mini_activity", 3)]
	[InlineData("Rocky_mini_activity", 3)]
	[InlineData("Zuma_mini_activity", 3)]
	[InlineData("Rubble_mini_activity", 3)]
	[InlineData("Skye_mini_activity_2", 3)]
	[InlineData("Chase_mini_activity_2", 3)]
	[InlineData("Everest_mini_activity", 2)]
	public void Pause(string aScene, int aPauses)
	{
		// The same setup for every scene: marks the purchase, then loads user slot 0 before the
		// scene starts.
		List<string> lines = Harness.Run("mini-pause.txt", () => { StoreKitHandler.MarkPurchasedForTest(); PawPatrol_User.LoadUserData(0); }, aScene);
		string paused = Vo + "Ryder/ryder_paused";
		// Exactly one sound between pausing and resuming, the paused line.
		Assert.Equal(new[] { paused }, Sounds(lines, "tap PauseButton", "tap ResumeButton"));
		// Between resume and Missions, some sound other than the paused line and the music must
		// play.
		Assert.Contains(Sounds(lines, "tap ResumeButton", "tap MissionsButton"), l => l != paused && l != "sound: music");
		// The count of paused lines over the whole script differs per scene, as given in the data.
		Assert.Equal(aPauses, lines.Count(l => l == paused));
		Assert.Contains("scene: LoadingScene", lines);
		// Leaving by the Missions button loads through LoadingScene, with LEVEL_TO_LOAD naming the
		// mission select screen.
		Assert.Equal("MissionSelectScreen", PawPatrol_Globals.LEVEL_TO_LOAD);
	}
}
