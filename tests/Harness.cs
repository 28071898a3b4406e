// Runs the game through the host with an input script from host/inputs, in a fresh world and data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Host;
using UnityEngine;
using Xunit;

static class Harness
{
	public static List<string> Run(string aInputFile, Action aSetup = null, string aScene = "LoadingScene", string aDataDir = null, [CallerFilePath] string aHere = "")
	{
		Engine.Echo = false;
		string inputs = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(aHere)), "host", "inputs");
		return Runner.Run(new RunOptions { Input = File.ReadAllText(Path.Combine(inputs, aInputFile)), Setup = aSetup, Scene = aScene, DataDir = aDataDir });
	}

	/// <summary>Each item (or one of its "a|b" alternatives) is found in aList after the one before.</summary>
	public static void InOrder(List<string> aList, params string[] aItems)
	{
		int at = 0;
		foreach (string item in aItems)
		{
			string[] any = item.Split('|');
			at = aList.FindIndex(at, l => any.Contains(l));
			Assert.True(at >= 0, item + " not in order");
		}
	}

	/// <summary>The sounds started after input line aFrom (or the start) and before aTo (or the end).</summary>
	public static List<string> Sounds(List<string> aLines, string aFrom = null, string aTo = null)
	{
		int from = aFrom == null ? 0 : aLines.IndexOf("input: " + aFrom), to = aTo == null ? aLines.Count : aLines.IndexOf("input: " + aTo, from);
		return aLines.Skip(from).Take(to - from).Where(l => l.StartsWith("sound: ")).ToList();
	}

	/// <summary>The sounds started after input line aInput.</summary>
	public static List<string> After(List<string> aLines, string aInput) { return Sounds(aLines, aInput); }

	/// <summary>The scenes loaded, in order.</summary>
	public static string[] Scenes(List<string> aLines) { return aLines.Where(l => l.StartsWith("scene: ")).Select(l => l.Substring(7)).ToArray(); }

	public const string Vo = "sound: audio/vo/US/";

	/// <summary>Each of aSounds (Vo + name) is started, in this order.</summary>
	public static void VoInOrder(List<string> aLines, params string[] aSounds) { InOrder(aLines, aSounds.Select(s => Vo + s).ToArray()); }

	public static T Find<T>(string aName) where T : Component { return GameObject.Find(aName).GetComponent<T>(); }

	/// <summary>A mini-game ended: LevelComplete is asked for through LoadingScene.</summary>
	public static void LevelComplete(List<string> aLines)
	{
		Assert.Contains("scene: LoadingScene", aLines);
		Assert.Equal("LevelComplete", PawPatrol_Globals.LEVEL_TO_LOAD);
	}
}
