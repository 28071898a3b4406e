// Stand-in for the UI plug-in (NGUI): EventDelegate, the callback lists of buttons and tweens.
using System.Collections.Generic;

public class EventDelegate
{
	public delegate void Callback();

	Callback mCallback;

	public EventDelegate(Callback aCallback) { mCallback = aCallback; }

	public void Execute() { if (mCallback != null) mCallback(); }

	// Runs every delegate of the list (a copy, so handlers may change the list).
	public static void Execute(List<EventDelegate> aList)
	{
		if (aList == null) return;
		foreach (EventDelegate d in aList.ToArray()) if (d != null) d.Execute();
	}
}
