// Stand-in helper for the plug-ins (tweens, screen wipe): tells the host's idle check (Engine.BusyChecks) while they run.
using System;
using System.Collections.Generic;
using UnityEngine;

internal static class PluginBusy
{
	static readonly List<Func<bool>> sRunning = new List<Func<bool>>();
	static readonly Func<bool> sCheck = Check;

	// aRunning is asked at each idle check and dropped once it answers false.
	public static void Add(Func<bool> aRunning)
	{
		if (!Engine.BusyChecks.Contains(sCheck))
		{
			sRunning.Clear();   // Engine.Reset emptied the checks: a new world
			Engine.BusyChecks.Add(sCheck);
		}
		if (!sRunning.Contains(aRunning)) sRunning.Add(aRunning);
	}

	static bool Check()
	{
		sRunning.RemoveAll(r => !r());
		return sRunning.Count > 0;
	}
}
