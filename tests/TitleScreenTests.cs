/*
 * Runs the title flow through Harness.Run input scripts and checks the returned log lines. These
 * cover scene loads, voice cues, web view loads and destroys, calls through the Java bridge, and
 * the expansion download. Some runs pass a setup action that first changes Engine state, such as
 * network reachability and language, or writes international.txt into the streaming-assets folder.
 * Most tests end by reading objects left in the last scene or Engine flags such as QuitRequested.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleScreenTests
{
	/// <summary>
	/// Where keeps the log's order, so comparing its result to an array checks both which lines
	/// match the prefix and the order they came in.
	/// </summary>
	static IEnumerable<string> Starting(List<string> aLines, string aPrefix) { return aLines.Where(l => l.StartsWith(aPrefix)); }

	[Fact]
	public void Boot()
	{
		List<string> lines = Harness.Run("title-boot.txt");
		Assert.Equal(new[] { "scene: LoadingScene", "scene: TitleScreen" }, Starting(lines, "scene: "));
		Assert.Contains(lines, l => l.StartsWith("java: ") && l.Contains("logEvent(NEW_GAME)"));
		// After the two opening lines, play and play_alt must alternate exactly three times; one
		// repeat more or fewer fails the whole sequence.
		string[] cues = { "pawpatrol", "rescuerun", "play", "play_alt", "play", "play_alt", "play", "play_alt" };
		Assert.Equal(cues.Select(c => "sound: audio/vo/US/Ryder/ryder_" + c), Starting(lines, "sound: audio/vo/"));
		Assert.Equal("scene at end: TitleScreen", lines.Last());
	}

	[Fact]
	public void Play()
	{
		List<string> lines = Harness.Run("title-play.txt");
		int tap = lines.IndexOf("input: tap PlayButton");
		// Skip(tap) starts at the tap line itself, and First takes the earliest sound from there,
		// which must be the play_b line.
		Assert.Equal("sound: audio/vo/US/Ryder/ryder_play_b", lines.Skip(tap).First(l => l.StartsWith("sound: ")));
		// One tap of PlayButton in the script finds nothing to tap.
		Assert.Contains("input: tap PlayButton: nothing to tap", lines);
		// The loading scene appears twice: once at boot and once on the way to the profile screen.
		Assert.Equal(new[] { "scene: LoadingScene", "scene: TitleScreen", "scene: LoadingScene", "scene: ProfileSelectScreen" }, Starting(lines, "scene: "));
		// LEVEL_TO_LOAD is left naming the profile screen once the run ends.
		Assert.Equal("ProfileSelectScreen", PawPatrol_Globals.LEVEL_TO_LOAD);
	}

	[Fact]
	public void EscapeQuits()
	{
		List<string> lines = Harness.Run("title-escape.txt");
		Assert.True(Engine.QuitRequested);
		Assert.Equal("scene at end: TitleScreen", lines.Last());
	}

	/// <summary>
	/// Used as setup, this makes the privacy pages load as files from StreamingAssetsPath, where
	/// the first run loads them from the web.
	/// </summary>
	static void Offline() { Engine.Reachability = NetworkReachability.NotReachable; }

	[Fact]
	public void PrivacyPages()
	{
		List<string> lines = Harness.Run("title-privacy.txt");
		Assert.Equal(new[] { "webview: load http://mobilefiles.example/pp.htm", "webview: load http://mobilefiles.example/eula.htm" }, Starting(lines, "webview: load"));

		// The same script again, offline this time.
		lines = Harness.Run("title-privacy.txt", Offline);
		string dir = Engine.StreamingAssetsPath;
		Assert.Equal(new[] { "webview: load " + Path.Combine(dir, "pp.htm"), "webview: load " + Path.Combine(dir, "eula.htm") }, Starting(lines, "webview: load"));
		// The web view must be destroyed on the very next log line after the close tap, and again
		// right after the Escape key.
		Assert.Equal("webview: destroy", lines[lines.IndexOf("input: tap PrivacyPolicyCloseButton") + 1]);
		Assert.Equal("webview: destroy", lines[lines.IndexOf("input: key Escape") + 1]);
		Assert.Equal(0f, GameObject.Find("PrivacyModal").GetComponent<UIPanel>().alpha);
		// The script presses Escape three times, and by the end a quit has been requested.
		Assert.Equal(3, lines.Count(l => l == "input: key Escape"));
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void CreditsCloseAndBack()
	{
		List<string> lines = Harness.Run("title-credits.txt");
		// The two lines right after the close tap must be the button press and then the title
		// music.
		Assert.Equal(new[] { "sound: audio/fx/button_press", "sound: title_music" }, lines.Skip(lines.IndexOf("input: tap CreditsCloseButton") + 1).Take(2));
		Assert.Equal("sound: title_music", lines[lines.IndexOf("input: key Escape") + 1]);
		AudioSource music = GameObject.Find("Music").GetComponent<AudioSource>();
		// The music source is enabled and still playing at the end, and no quit was requested.
		Assert.True(music.enabled && music.isPlaying);
		Assert.False(Engine.QuitRequested);
	}

	[Fact]
	public void MoreSlotHiddenUnderCredits()
	{
		List<string> lines = Harness.Run("title-more.txt");
		// The tap aimed at MoreButton lands on CreditsButton instead, and no ad line appears in
		// the run.
		Assert.Contains("input: tap MoreButton: hit CreditsButton", lines);
		Assert.Empty(Starting(lines, "ad: "));
	}

	[Fact]
	public void GermanRegion()
	{
		List<string> lines = Harness.Run("title-region.txt", () =>
		{
			// The first line is "true" and is followed by another line; the German voice folder is
			// still used, so the extra line does not stop the setting being read.
			File.WriteAllText(Path.Combine(Engine.StreamingAssetsPath, "international.txt"), "true\nonly the first line counts");
			Engine.Language = SystemLanguage.German;
		});
		Assert.Equal("sound: audio/vo/German/Ryder/ryder_pawpatrol", Starting(lines, "sound: audio/vo/").First());
		// The play label reads "START" in this region.
		Assert.Equal("START", GameObject.Find("PlayLabel").GetComponent<UILabel>().text);

		lines = Harness.Run("title-region.txt", () =>
		{
			File.WriteAllText(Path.Combine(Engine.StreamingAssetsPath, "international.txt"), "true");
			Engine.Language = SystemLanguage.French;
		});
		// French is refused with this log line, and the voice falls back to the US folder.
		Assert.Contains("log: French is not a supported language. Reverting to US.", lines);
		Assert.Equal("sound: audio/vo/US/Ryder/ryder_pawpatrol", Starting(lines, "sound: audio/vo/").First());
	}

	[Fact]
	public void ExpansionDownload()
	{
		List<string> lines = Harness.Run("title-obb.txt", () => AndroidInfo.NEEDS_OBB_FILE = true);
		// With NEEDS_OBB_FILE set, the download happens between the loading scene and the title
		// scene.
		Assert.Equal(new[] { "scene: LoadingScene", "download: main.1.game.obb", "scene: TitleScreen" }, lines.Where(l => l.StartsWith("scene: ") || l.StartsWith("download: ")));
		// The chained assignment sets both flags to true; the download then goes through a Java
		// call to downloadNookExpansion, with the expansion file named in its first argument.
		lines = Harness.Run("title-obb.txt", () => AndroidInfo.NEEDS_OBB_FILE = AndroidInfo.NOOK = true);
		Assert.Contains(lines, l => l.StartsWith("java: ") && l.Contains(".downloadNookExpansion(http://nook.example/expansion/main.1.game.obb, "));
		Assert.Equal("scene at end: TitleScreen", lines.Last());
	}
}
