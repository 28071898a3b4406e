// Stand-in for the screen-wipe player (EMTransition): plays for its duration in scaled time, then tells its holder.
using System.Reflection;
using UnityEngine;

// When a wipe ends, OnTransitionComplete is sent (Engine.Send) to the nearest object, this one or a parent, that has a
// behaviour with that method (the PawPatrol_Transition holding this wipe). Play during a wipe keeps the running one.
public class EMTransition : MonoBehaviour
{
	public float duration = 1f;
	float mLeft = -1f;

	public bool isPlaying { get { return mLeft >= 0f; } }

	public void Play()
	{
		if (isPlaying) return;
		mLeft = duration;
		PluginBusy.Add(IsRunning);
	}

	public void SetFlipCurve() { }

	bool IsRunning() { return this != null && isPlaying && enabled && gameObject.activeInHierarchy; }

	void Update()
	{
		if (!isPlaying) return;
		mLeft -= Time.deltaTime;
		if (mLeft > 0f) return;
		mLeft = -1f;
		for (Transform t = transform; t != null; t = t.parent)
			foreach (MonoBehaviour b in t.GetComponents<MonoBehaviour>())
				if (b.GetType().GetMethod("OnTransitionComplete", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null)
				{
					Engine.Send(t.gameObject, "OnTransitionComplete");
					return;
				}
	}
}
