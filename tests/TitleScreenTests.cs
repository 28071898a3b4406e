using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleScreenTests
{
	static IEnumerable<string> Starting(List<string> aLines, string aPrefix) { return aLines.Where(l => l.StartsWith(aPrefix)); }

	[Fact]
	public void Boot()
	{
		List<string> lines = Harness.Run("title-boot.txt");
		Assert.Equal(new[] { "scene: LoadingScene", "scene: TitleScreen" }, Starting(lines, "scene: "));
		Assert.Contains(lines, l => l.StartsWith("java: ") && l.Contains("logEvent(NEW_GAME)"));
		string[] cues = { "pawpatrol", "rescuerun", "play", "play_alt", "play", "play_alt", "play", "play_alt" };
		Assert.Equal(cues.Select(c => "sound: audio/vo/US/Ryder/ryder_" + c), Starting(lines, "sound: audio/vo/"));
		Assert.Equal("scene at end: TitleScreen", lines.Last());
	}

	[Fact]
	public void Play()
	{
		List<string> lines = Harness.Run("title-play.txt");
		int tap = lines.IndexOf("input: tap PlayButton");
		Assert.Equal("sound: audio/vo/US/Ryder/ryder_play_b", lines.Skip(tap).First(l => l.StartsWith("sound: ")));
		Assert.Contains("input: tap PlayButton: nothing to tap", lines);
		Assert.Equal(new[] { "scene: LoadingScene", "scene: TitleScreen", "scene: LoadingScene", "scene: ProfileSelectScreen" }, Starting(lines, "scene: "));
		Assert.Equal("ProfileSelectScreen", PawPatrol_Globals.LEVEL_TO_LOAD);
	}

	[Fact]
	public void EscapeQuits()
	{
		List<string> lines = Harness.Run("title-escape.txt");
		Assert.True(Engine.QuitRequested);
		Assert.Equal("scene at end: TitleScreen", lines.Last());
	}
}
