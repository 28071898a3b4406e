// Stand-in for the tween library (iTween): each call adds an iTween component to the target that tweens over scaled time in Update.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

// As in iTween: keys are case-insensitive, int/double values count as float; time 1 s, delay 0 and easeOutExpo by
// default; onstart/onupdate/oncomplete name methods sent to the object (or to the "...target" object); a new tween of
// the same kind on an object replaces the running one unless it is identical (then the new one is dropped).
// ValueTo sends its value to onupdate converted to the handler's parameter type (int or float).
public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only these ease types exist here, while iTween also has others such as easeOutBounce, spring
	/// and punch. A string naming one of those falls back to linear here.
	/// </summary>
	public enum EaseType { easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeInOutQuart, easeInQuint, easeOutExpo, easeInOutExpo, easeInOutSine, easeInBack, easeOutBack, linear }
	public enum LoopType { none, loop, pingPong }

	public string type, method, _name;

	Hashtable mArgs;
	float mTime, mDelay, mRun, mPrev, mValue;
	EaseType mEase;
	LoopType mLoop;
	bool mRunning, mDone, mReverse, mLocal;
	Vector3 mFrom, mTo;
	Vector3[] mPath;

	#region calls
	public static Hashtable Hash(params object[] aArgs)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < aArgs.Length; i += 2) h[aArgs[i]] = aArgs[i + 1];
		return h;
	}

	public static void MoveTo(GameObject aTarget, Hashtable aArgs) { Launch(aTarget, aArgs, "move", "to"); }
	public static void MoveBy(GameObject aTarget, Hashtable aArgs) { Launch(aTarget, aArgs, "move", "by"); }
	public static void ScaleTo(GameObject aTarget, Hashtable aArgs) { Launch(aTarget, aArgs, "scale", "to"); }
	public static void RotateTo(GameObject aTarget, Hashtable aArgs) { Launch(aTarget, aArgs, "rotate", "to"); }
	public static void RotateBy(GameObject aTarget, Hashtable aArgs) { Launch(aTarget, aArgs, "rotate", "by"); }
	public static void RotateAdd(GameObject aTarget, Hashtable aArgs) { Launch(aTarget, aArgs, "rotate", "add"); }
	public static void ShakePosition(GameObject aTarget, Hashtable aArgs) { Launch(aTarget, aArgs, "shake", "position"); }
	public static void ValueTo(GameObject aTarget, Hashtable aArgs) { Launch(aTarget, aArgs, "value", "to"); }
	public static void FadeTo(GameObject aTarget, Hashtable aArgs) { Launch(aTarget, aArgs, "color", "to"); }
	public static void FadeFrom(GameObject aTarget, float aAlpha, float aTime) { Launch(aTarget, Hash("alpha", aAlpha, "time", aTime), "color", "from"); }

	public static void Stop(GameObject aTarget) { foreach (iTween t in aTarget.GetComponents<iTween>()) t.Dispose(); }

	public static void StopByName(string aName) { foreach (iTween t in FindObjectsOfType<iTween>()) if (t._name == aName) t.Dispose(); }

	public static void PutOnPath(GameObject aTarget, Vector3[] aPath, float aPercent) { aTarget.transform.position = Interp(Controls(aPath), aPercent); }

	public static void DrawPath(Vector3[] aPath) { }   // editor gizmo
	#endregion

	static void Launch(GameObject aTarget, Hashtable aArgs, string aType, string aMethod)
	{
		Hashtable args = new Hashtable();
		foreach (DictionaryEntry e in aArgs)
		{
			object v = e.Value;
			if (v is int) v = (float)(int)v;
			else if (v is double) v = (float)(double)v;
			args[((string)e.Key).ToLowerInvariant()] = v;
		}
		iTween t = aTarget.AddComponent<iTween>();
		t.type = aType;
		t.method = aMethod;
		t.mArgs = args;
		t._name = args["name"] as string;
		t.mTime = args.ContainsKey("time") ? (float)args["time"] : 1f;
		t.mDelay = args.ContainsKey("delay") ? (float)args["delay"] : 0f;
		t.mLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
		t.mEase = EaseType.easeOutExpo;
		object ease = args["easetype"];
		if (ease is EaseType) t.mEase = (EaseType)ease;
		else if (ease is string && !Enum.TryParse((string)ease, true, out t.mEase)) t.mEase = EaseType.linear;
		if (args["looptype"] is LoopType) t.mLoop = (LoopType)args["looptype"];
		if (aType == "color" && aMethod == "from") { t.mFrom.x = (float)args["alpha"]; t.mTo.x = t.Alpha; t.Apply(0f); }
		PluginBusy.Add(t.IsRunning);
	}

	bool IsRunning() { return this != null && !mDone && mLoop == LoopType.none && enabled && gameObject.activeInHierarchy; }

	void Update()
	{
		if (mDone) return;
		if (!mRunning)
		{
			mDelay -= Time.deltaTime;
			if (mDelay > 0f) return;
			Callback("onstart", null);
			ConflictCheck();
			if (mDone) return;
			Begin();
			mRunning = true;
		}
		mRun += Time.deltaTime;
		float p = mTime > 0f ? mRun / mTime : 1f;
		if (p < 1f)
		{
			Apply(Ease(mEase, mReverse ? 1f - p : p));
			Callback("onupdate", type == "value" ? (object)mValue : null);
			return;
		}
		Apply(mReverse ? 0f : 1f);
		if (type == "value") Callback("onupdate", mValue);
		mRun = 0f;
		if (mLoop == LoopType.none) Dispose();
		else if (mLoop == LoopType.loop) Apply(0f);
		else mReverse = !mReverse;
		Callback("oncomplete", null);
	}

	void Dispose()
	{
		mDone = true;
		Destroy(this);
	}

	// A running tween of the same type and method is replaced, unless this one is identical (then this one goes).
	void ConflictCheck()
	{
		if (type == "value") return;
		foreach (iTween o in GetComponents<iTween>())
		{
			if (o == this || !o.mRunning || o.mDone || o.type != type) continue;
			if (o.method != method) return;
			bool same = o.mArgs.Count == mArgs.Count;
			foreach (DictionaryEntry e in mArgs) same = same && Equals(o.mArgs[e.Key], e.Value);
			if (same) Dispose(); else o.Dispose();
			return;
		}
	}

	#region targets
	Vector3 Amount(float aScale)
	{
		if (mArgs["amount"] is Vector3) return (Vector3)mArgs["amount"] * aScale;
		return new Vector3(Arg("x", 0f), Arg("y", 0f), Arg("z", 0f)) * aScale;
	}

	float Arg(string aKey, float aDefault) { return mArgs.ContainsKey(aKey) ? (float)mArgs[aKey] : aDefault; }

	Vector3 Override(Vector3 aValue) { return new Vector3(Arg("x", aValue.x), Arg("y", aValue.y), Arg("z", aValue.z)); }

	static Vector3 PositionOf(object aValue) { return aValue is Transform ? ((Transform)aValue).position : (Vector3)aValue; }

	void Begin()
	{
		switch (type + method)
		{
		case "moveto":
			mFrom = mLocal ? transform.localPosition : transform.position;
			if (mArgs["path"] != null)
			{
				List<Vector3> points = new List<Vector3>();
				points.Add(mFrom);
				foreach (object o in (IEnumerable)mArgs["path"]) points.Add(PositionOf(o));
				mPath = Controls(points.ToArray());
				float length = 0f;
				for (int i = 1; i < points.Count; i++) length += Vector3.Distance(points[i - 1], points[i]);
				if (mArgs.ContainsKey("speed")) mTime = length / (float)mArgs["speed"];
				return;
			}
			mTo = mArgs["position"] != null ? PositionOf(mArgs["position"]) : Override(mFrom);
			if (mArgs.ContainsKey("speed")) mTime = Vector3.Distance(mFrom, mTo) / (float)mArgs["speed"];
			break;
		case "scaleto":
			mFrom = transform.localScale;
			mTo = mArgs["scale"] is Vector3 ? (Vector3)mArgs["scale"] : Override(mFrom);
			break;
		case "rotateto":
			mFrom = mLocal ? transform.localEulerAngles : transform.eulerAngles;
			object r = mArgs["rotation"];
			Vector3 to = r is Quaternion ? ((Quaternion)r).eulerAngles : r is Vector3 ? (Vector3)r : Override(mFrom);
			mTo = mFrom + new Vector3(DeltaAngle(mFrom.x, to.x), DeltaAngle(mFrom.y, to.y), DeltaAngle(mFrom.z, to.z));
			break;
		case "moveby": case "rotateadd": mTo = Amount(1f); break;
		case "rotateby": mTo = Amount(360f); break;
		case "shakeposition": mFrom = transform.position; mTo = Amount(1f); break;
		case "colorto": mFrom.x = Alpha; mTo.x = Arg("alpha", 0f); break;
		case "valueto": mFrom.x = Arg("from", 0f); mTo.x = Arg("to", 0f); break;
		}
	}

	static float DeltaAngle(float aFrom, float aTo)
	{
		float d = (aTo - aFrom) % 360f;
		if (d > 180f) d -= 360f; else if (d < -180f) d += 360f;
		return d;
	}

	float Alpha
	{
		get { Renderer r = GetComponentInChildren<Renderer>(); return r != null ? r.material.color.a : 1f; }
		set { foreach (Renderer r in GetComponentsInChildren<Renderer>()) { Color c = r.material.color; c.a = value; r.material.color = c; } }
	}

	void Apply(float aF)
	{
		Vector3 v = mFrom + (mTo - mFrom) * aF;
		switch (type + method)
		{
		case "moveto":
			// Path tweens follow only the point list. Path options iTween reads, such as
			// orienttopath or looktarget, are ignored here.
			if (mPath != null) v = Interp(mPath, Mathf.Clamp01(aF));
			if (mLocal) transform.localPosition = v; else transform.position = v;
			break;
		case "scaleto": transform.localScale = v; break;
		case "rotateto": if (mLocal) transform.localEulerAngles = v; else transform.eulerAngles = v; break;
		case "moveby": transform.Translate(mTo * (aF - mPrev)); mPrev = aF; break;
		case "rotateby": case "rotateadd": transform.Rotate(mTo * (aF - mPrev)); mPrev = aF; break;
		case "shakeposition":
			float left = aF < 1f ? 1f - mRun / mTime : 0f;
			transform.position = mFrom + new Vector3(Shake(mTo.x * left), Shake(mTo.y * left), Shake(mTo.z * left));
			break;
		case "valueto": mValue = v.x; break;
		default: Alpha = v.x; break;   // colorto, colorfrom
		}
	}

	static float Shake(float aAmount) { return aAmount == 0f ? 0f : UnityEngine.Random.Range(-aAmount, aAmount); }

	static float Ease(EaseType aEase, float t)
	{
		const float s = 1.70158f;
		switch (aEase)
		{
		case EaseType.easeInQuad: return t * t;
		case EaseType.easeOutQuad: return t * (2f - t);
		case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
		case EaseType.easeInCubic: return t * t * t;
		case EaseType.easeInOutQuart: t *= 2f; if (t < 1f) return 0.5f * t * t * t * t; t -= 2f; return -0.5f * (t * t * t * t - 2f);
		case EaseType.easeInQuint: return t * t * t * t * t;
		case EaseType.easeOutExpo: return 1f - Mathf.Pow(2f, -10f * t);
		case EaseType.easeInOutExpo: t *= 2f; if (t < 1f) return 0.5f * Mathf.Pow(2f, 10f * (t - 1f)); t -= 1f; return 0.5f * (2f - Mathf.Pow(2f, -10f * t));
		case EaseType.easeInOutSine: return -0.5f * (Mathf.Cos(Mathf.PI * t) - 1f);
		case EaseType.easeInBack: return t * t * ((s + 1f) * t - s);
		case EaseType.easeOutBack: t -= 1f; return t * t * ((s + 1f) * t + s) + 1f;
		default: return t;
		}
	}

	// Catmull-Rom path through the points, as iTween builds it.
	static Vector3[] Controls(Vector3[] aPath)
	{
		Vector3[] v = new Vector3[aPath.Length + 2];
		Array.Copy(aPath, 0, v, 1, aPath.Length);
		int n = v.Length;
		v[0] = v[1] + (v[1] - v[2]);
		v[n - 1] = v[n - 2] + (v[n - 2] - v[n - 3]);
		return v;
	}

	static Vector3 Interp(Vector3[] aPts, float t)
	{
		int sections = aPts.Length - 3;
		int cur = Mathf.Min(Mathf.FloorToInt(t * sections), sections - 1);
		float u = t * sections - cur;
		Vector3 a = aPts[cur], b = aPts[cur + 1], c = aPts[cur + 2], d = aPts[cur + 3];
		return 0.5f * ((-a + 3f * b - 3f * c + d) * (u * u * u) + (2f * a - 5f * b + 4f * c - d) * (u * u) + (-a + c) * u + 2f * b);
	}
	#endregion

	// Sends aMethod to the "...target" object (or the tweened one); a value is converted to the handler's parameter type.
	void Callback(string aKey, object aArg)
	{
		// The "...params" keys that iTween uses to pass an argument to a callback are never read.
		// So onstart and oncomplete handlers always get no argument here.
		string name = mArgs[aKey] as string;
		if (name == null) return;
		GameObject target = mArgs[aKey + "target"] as GameObject;
		if (target == null) target = gameObject;
		if (aArg != null)
			foreach (MonoBehaviour b in target.GetComponents<MonoBehaviour>())
			{
				MethodInfo m = Engine.FindMethod(b.GetType(), name, true);
				if (m == null || m.GetParameters().Length != 1) continue;
				aArg = Convert.ChangeType(aArg, m.GetParameters()[0].ParameterType);
				break;
			}
		Engine.Send(target, name, aArg);
	}
}
