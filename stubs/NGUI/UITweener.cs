// Stand-in for the UI plug-in (NGUI): UITweener and TweenAlpha/TweenPosition/TweenScale, played over time in Update (linear).
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float mFactor;
	bool mForward = true;

	void Start() { Update(); }

	// The factor runs from 0 to 1 (back: from 1 to 0) in duration seconds of real time, so a tween plays on while the
	// game is paused. Once it passes its end it stays there, the tween turns off and onFinished is called.
	void Update()
	{
		PluginBusy.Add(IsRunning);
		float step = duration > 0f ? Time.unscaledDeltaTime / duration : 1f;
		mFactor += mForward ? step : -step;
		if (duration > 0f && mFactor >= 0f && mFactor <= 1f) { Sample(mFactor, false); return; }
		mFactor = mForward ? 1f : 0f;
		Sample(mFactor, true);
		enabled = false;
		EventDelegate.Execute(onFinished);
	}

	bool IsRunning() { return this != null && enabled && gameObject.activeInHierarchy; }

	public void Sample(float aFactor, bool aIsFinished) { OnUpdate(aFactor, aIsFinished); }

	protected abstract void OnUpdate(float aFactor, bool aIsFinished);

	public void Play() { Play(true); }
	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }

	public void Play(bool aForward)
	{
		mForward = aForward;
		enabled = true;
		Update();
	}

	public void ResetToBeginning()
	{
		mFactor = mForward ? 0f : 1f;
		Sample(mFactor, false);
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	public float value
	{
		get { UIRect r = GetComponent<UIRect>(); return r != null ? r.alpha : 1f; }
		set { UIRect r = GetComponent<UIRect>(); if (r != null) r.alpha = value; }
	}

	protected override void OnUpdate(float aFactor, bool aIsFinished) { value = Mathf.Lerp(from, to, aFactor); }
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float aFactor, bool aIsFinished) { transform.localPosition = from * (1f - aFactor) + to * aFactor; }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float aFactor, bool aIsFinished) { transform.localScale = from * (1f - aFactor) + to * aFactor; }
}
