// Starts the game under the stand-in engine: parses the options, runs the input script, prints the log.
using System;
using System.IO;
using UnityEngine;

namespace Host
{
	public static class Program
	{
		const string Usage = "usage: dotnet run --project host -- [--scene NAME] [--input FILE] [--seed N] [--data DIR] [--offline] [--language L] [--country C] [--set GLOBAL=VALUE]... [--user N]";

		public static int Main(string[] aArgs)
		{
			RunOptions o = new RunOptions();
			try
			{
				for (int i = 0; i < aArgs.Length; i++)
				{
					string a = aArgs[i];
					// --offline is the only option without a value; every other option takes the
					// next argument, so a trailing "--scene" throws.
					if (a == "--offline") { o.Offline = true; continue; }
					if (i + 1 >= aArgs.Length) throw new FormatException("missing value for " + a);
					string v = aArgs[++i];
					switch (a)
					{
						case "--scene": o.Scene = v; break;
						// The file is read here, so a missing file fails as an IOException before
						// anything runs.
						case "--input": o.Input = File.ReadAllText(v); break;
						case "--seed": o.Seed = int.Parse(v); break;
						case "--data": o.DataDir = Path.GetFullPath(v); Directory.CreateDirectory(o.DataDir); break;
						case "--language": o.Language = Enum.Parse<SystemLanguage>(v, true); break;
						case "--country": o.Country = v; break;
						// Only stored here: Runner.Run calls Setup after resetting the globals, so
						// the loaded user data is not wiped. A later --user replaces an earlier
						// one.
						case "--user": int slot = int.Parse(v); o.Setup = () => PawPatrol_User.LoadUserData(slot); break;
						case "--set":
							int eq = v.IndexOf('=');
							// eq < 1 rejects both a missing '=' (-1) and an empty name (0).
							// "A=B=C" sets A to "B=C", and a repeated name keeps its last value.
							if (eq < 1) throw new FormatException("--set wants NAME=VALUE");
							o.Set[v.Substring(0, eq)] = v.Substring(eq + 1);
							break;
						default: throw new FormatException("unknown option " + a);
					}
				}
				Runner.Run(o);
				return 0;
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is IOException)
			{
				Console.Error.WriteLine("error: " + e.Message);
				Console.Error.WriteLine(Usage);
				return 2;
			}
		}
	}
}
