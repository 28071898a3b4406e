// Stand-in for the expansion-file downloader (GooglePlayDownloader): the expansion folder is <data dir>/obb; FetchOBB puts the file there.
using System.IO;
using UnityEngine;

public static class GooglePlayDownloader
{
	public const string NOOK_EXPANSION_URL = "http://nook.example/expansion/";

	public static string GetExpansionFilePath() { return Path.Combine(Engine.DataDir, "obb"); }

	public static string GetMainOBBName() { return "main.1.game.obb"; }

	// The main expansion file's path if it is there, else null.
	public static string GetMainOBBPath(string aExpansionFilePath)
	{
		string path = Path.Combine(aExpansionFilePath, GetMainOBBName());
		return File.Exists(path) ? path : null;
	}

	// The download finishes at once.
	public static void FetchOBB()
	{
		string dir = GetExpansionFilePath();
		Directory.CreateDirectory(dir);
		File.WriteAllText(Path.Combine(dir, GetMainOBBName()), "");
		Engine.Log("download: " + GetMainOBBName());
	}
}
