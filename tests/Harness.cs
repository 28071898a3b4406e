// Runs the game through the host with an input script from host/inputs, in a fresh world and data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using Host;
using UnityEngine;

static class Harness
{
	public static List<string> Run(string aInputFile, Action aSetup = null, string aScene = "LoadingScene", string aDataDir = null, [CallerFilePath] string aHere = "")
	{
		Engine.Echo = false;
		string inputs = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(aHere)), "host", "inputs");
		return Runner.Run(new RunOptions { Input = File.ReadAllText(Path.Combine(inputs, aInputFile)), Setup = aSetup, Scene = aScene, DataDir = aDataDir });
	}
}
