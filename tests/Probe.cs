// Notes, at each physics step of a runner level, the gameplay state, the lead pup's state and one more reading of the
// test's own (aNote) when they change, with the game time of each change.
using System;
using System.Collections.Generic;
using UnityEngine;

class Probe : MonoBehaviour
{
	public static List<string> Seen = new List<string>();
	public static List<float> At = new List<float>();
	static Func<LeadPup, string> sNote;
	string mGame, mPup, mMore;

	/// <summary>Call in a run's setup: a fresh probe that lives through the scene loads.</summary>
	public static void Begin(Func<LeadPup, string> aNote)
	{
		Seen.Clear();
		At.Clear();
		sNote = aNote;
		DontDestroyOnLoad(new GameObject("Probe").AddComponent<Probe>());
	}

	void FixedUpdate()
	{
		LeadPup p = FindObjectOfType<LeadPup>();
		PawPatrol_GameplayController c = FindObjectOfType<PawPatrol_GameplayController>();
		if (p == null || c == null) return;
		Note(ref mGame, c._stateType.ToString());
		Note(ref mPup, p.currentState.GetType().Name.Substring(9).Replace("State", ""));
		Note(ref mMore, sNote(p));
	}

	void Note(ref string aLast, string aNow)
	{
		if (aNow != aLast) { Seen.Add(aNow); At.Add(Time.time); }
		aLast = aNow;
	}

	/// <summary>Seconds from the first aFrom to the next aTo.</summary>
	public static float Between(string aFrom, string aTo)
	{
		int i = Seen.IndexOf(aFrom);
		return At[Seen.IndexOf(aTo, i)] - At[i];
	}
}
