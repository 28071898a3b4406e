// Stand-in for the engine (UnityEngine): Animation, Animator, audio, particles, renderers, camera. Plain replacement, not the engine itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

	public sealed class AnimationState
	{
		internal List<(float time, string fn, object arg)> mEvents = new List<(float, string, object)>();
		public string name { get; internal set; }
		public float speed = 1f, time, length = 1f;
		public WrapMode wrapMode;
		public bool enabled;
		internal AnimationState Copy() { var s = (AnimationState)MemberwiseClone(); s.mEvents = mEvents.ToList(); return s; }
		// Sends to aTo the events from time a up to b (b itself too at the end of the clip).
		internal void Fire(GameObject aTo, float a, float b, bool aEnd)
		{
			foreach (var e in mEvents.ToArray()) if (e.time >= a && (e.time < b || aEnd && e.time <= b)) Engine.Send(aTo, e.fn, e.arg);
		}
	}

	// Clips are names with lengths (Animation.AddClip from the host; a clip not given is made on first use, 1 s long).
	public class Animation : Behaviour
	{
		List<AnimationState> mStates = new List<AnimationState>();
		string mQueued;
		public WrapMode wrapMode;

		// host helpers
		public void AddClip(string aName, float aLength) { State(aName).length = aLength; }
		public void AddEvent(string aClip, float aTime, string aFunction, object aArg = null) { State(aClip).mEvents.Add((aTime, aFunction, aArg)); }

		AnimationState State(string aName)
		{
			var s = mStates.FirstOrDefault(x => x.name == aName);
			if (s == null) mStates.Add(s = new AnimationState { name = aName });
			return s;
		}
		public AnimationState this[string aName] { get { return State(aName); } }
		public bool isPlaying { get { return mStates.Any(s => s.enabled); } }
		public bool IsPlaying(string aName) { return mStates.Any(s => s.name == aName && s.enabled); }

		/// <summary>
		/// Plays the first state added, unlike Unity, which plays the component's default clip.
		/// </summary>
		public bool Play() { return mStates.Count > 0 && Play(mStates[0].name); }
		/// <summary>
		/// A name not yet added is made into a 1 s state and true is returned, unlike Unity, which
		/// returns false for a clip it lacks; m is ignored and every other state stops.
		/// </summary>
		public bool Play(string aName, PlayMode m = PlayMode.StopSameLayer)
		{
			var s = State(aName);
			foreach (var o in mStates) if (o != s) Halt(o);
			s.enabled = true;
			mQueued = null;
			return true;
		}
		/// <summary>
		/// aFade and m are ignored, so the clip starts at once with no blend, unlike Unity, which
		/// fades over aFade seconds.
		/// </summary>
		public void CrossFade(string aName, float aFade = 0.3f, PlayMode m = PlayMode.StopSameLayer) { Play(aName); }
		public AnimationState CrossFadeQueued(string aName, float aFade = 0.3f, QueueMode q = QueueMode.CompleteOthers, PlayMode m = PlayMode.StopSameLayer)
		{
			return PlayQueued(aName, q, m);
		}
		public AnimationState PlayQueued(string aName, QueueMode q = QueueMode.CompleteOthers, PlayMode m = PlayMode.StopSameLayer)
		{
			// Only one queued name is held, so a second call before it starts replaces the first,
			// unlike Unity, which plays each queued clip in turn.
			if (q == QueueMode.PlayNow || !isPlaying) Play(aName); else mQueued = aName;
			return State(aName);
		}
		public void Stop() { foreach (var s in mStates) Halt(s); mQueued = null; }
		static void Halt(AnimationState s) { s.enabled = false; s.time = 0; }

		internal override void OnCloned() { mStates = mStates.Select(s => s.Copy()).ToList(); }
		internal override void EngineStep()
		{
			foreach (var s in mStates.ToArray())
			{
				if (!s.enabled) continue;
				var mode = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode != WrapMode.Default ? wrapMode : WrapMode.Once;
				bool loop = mode == WrapMode.Loop || mode == WrapMode.PingPong;
				float len = Mathf.Max(s.length, 1e-4f), prev = s.time, now = prev + Time.deltaTime * s.speed;
				if (s.speed >= 0)
				{
					if (mode == WrapMode.ClampForever && prev >= len) continue;
					while (loop && now >= len && s.enabled) { s.Fire(gameObject, prev, len, true); prev = 0; now -= len; }
					s.Fire(gameObject, prev, Mathf.Min(now, len), now >= len);
					if (!s.enabled) continue;
					if (now < len || loop) s.time = now;
					else if (mode == WrapMode.ClampForever) s.time = len;
					else if (s.enabled) Halt(s);
				}
				else
				{
					while (loop && now <= 0 && s.enabled) { FireBack(s, 0, prev, true); prev = len; now += len; }
					FireBack(s, Mathf.Max(now, 0), prev, now <= 0);
					if (!s.enabled) continue;
					if (now > 0 || loop) s.time = now;
					else if (mode == WrapMode.ClampForever) s.time = 0;
					else if (s.enabled) Halt(s);
				}
			}
			if (mQueued != null && !isPlaying) Play(mQueued);
		}
		void FireBack(AnimationState s, float a, float b, bool aEnd)
		{
			foreach (var e in s.mEvents.ToArray()) if (e.time <= b && (e.time > a || aEnd && e.time >= a)) Engine.Send(gameObject, e.fn, e.arg);
		}
	}

	// Plays one state at a time, once, for its length on scaled time, sending its events by name as Animation does (the
	// host gives lengths, events and the trigger that starts a state; a state not given is 1 s long). CurrentState: the
	// last state played; parameters are stored.
	public class Animator : Behaviour
	{
		public string CurrentState = "";
		Dictionary<string, object> mParams = new Dictionary<string, object>();
		Dictionary<string, AnimationState> mStates = new Dictionary<string, AnimationState>();
		Dictionary<string, string> mTriggers = new Dictionary<string, string>();
		AnimationState mPlaying;

		// host helpers
		public void AddState(string aState, float aLength) { State(aState).length = aLength; }
		public void AddEvent(string aState, float aTime, string aFunction) { State(aState).mEvents.Add((aTime, aFunction, null)); }
		public void AddTrigger(string aTrigger, string aState) { mTriggers[aTrigger] = aState; }

		AnimationState State(string aName)
		{
			if (!mStates.TryGetValue(aName, out var s)) mStates[aName] = s = new AnimationState { name = aName };
			return s;
		}
		/// <summary>
		/// aLayer and aNormalizedTime are ignored and the state always restarts at time 0, unlike
		/// Unity, which can start at the given normalized time.
		/// </summary>
		public void Play(string aState, int aLayer = -1, float aNormalizedTime = float.NegativeInfinity)
		{
			CurrentState = aState;
			mPlaying = State(aState);
			mPlaying.time = 0;
		}
		public void SetBool(string n, bool v) { mParams[n] = v; }
		public bool GetBool(string n) { return mParams.TryGetValue(n, out var v) && (bool)v; }
		/// <summary>
		/// Parameters are only stored and no controller transitions read them, unlike Unity; a
		/// state starts here only through a trigger registered with AddTrigger.
		/// </summary>
		public void SetTrigger(string n) { mParams[n] = true; if (mTriggers.TryGetValue(n, out var s)) Play(s); }

		internal override void EngineStep()
		{
			if (mPlaying == null) return;
			AnimationState s = mPlaying;
			float prev = s.time;
			s.time += Time.deltaTime;
			bool end = s.time >= s.length;
			if (end) mPlaying = null;
			s.Fire(gameObject, prev, Mathf.Min(s.time, s.length), end);
		}
	}

	public sealed class AudioClip : Object
	{
		static Dictionary<string, AudioClip> sLoaded = new Dictionary<string, AudioClip>();
		float mLength;
		public float length { get { return mLength; } }
		public AudioClip(string aName, float aLength) { mName = aName; mLength = aLength; }
		internal static AudioClip ForPath(string aPath)
		{
			if (sLoaded.TryGetValue(aPath, out var c)) return c;
			return sLoaded[aPath] = new AudioClip(aPath, 1f);
		}
		internal static void Reset() { sLoaded.Clear(); }
	}

	public class AudioListener : Behaviour
	{
		public static bool pause;
	}

	// Plays for the clip's length in unscaled time; "sound: NAME" is logged at each start.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop, playOnAwake = true, ignoreListenerPause;
		bool mPlaying, mPaused;
		float mLeft;
		public bool isPlaying { get { return mPlaying && !mPaused; } }
		public void Play() { if (clip == null || !Playable) return; mPlaying = true; mPaused = false; mLeft = clip.length; Engine.Log("sound: " + clip.name); }
		public void Pause() { if (mPlaying) mPaused = true; }
		public void Stop() { mPlaying = mPaused = false; }
		bool Playable { get { if (!Live) Engine.Log("warning: Can not play a disabled audio source"); return Live; } }   // as the engine: a disabled source plays nothing
		bool Frozen { get { return pause && !ignoreListenerPause; } }
		static bool pause { get { return AudioListener.pause; } }
		internal bool Busy { get { return Live && !Frozen && mPlaying && !mPaused && !loop; } }
		internal override void EngineAwake() { if (playOnAwake && clip != null) Play(); }
		internal override void OnCloned() { mPlaying = mPaused = false; }
		internal override void EngineStep()
		{
			if (Frozen) return;
			if (!mPlaying || mPaused || (mLeft -= Time.unscaledDeltaTime) > 0) return;
			if (loop) mLeft += Mathf.Max(clip.length, 0.01f); else mPlaying = false;
		}
	}

	// Plays for duration (scaled time) unless looping; particles live startLifetime after emission ends.
	public class ParticleSystem : Component
	{
		bool mPlaying, mPaused;
		double mAliveUntil;
		public bool loop = true, playOnAwake = true, enableEmission = true;
		public float duration = 5f, startLifetime = 5f, startSpeed = 5f, playbackSpeed = 1f, time, startDelay;
		public bool isPlaying { get { return mPlaying && !mPaused; } }
		IEnumerable<ParticleSystem> All(bool aChildren) { return aChildren ? gameObject.GetComponentsInChildren<ParticleSystem>(true) : new[] { this }; }
		public void Play(bool aChildren = true) { foreach (var p in All(aChildren)) { if (!p.mPlaying) p.time = 0; p.mPlaying = true; p.mPaused = false; } }
		public void Stop(bool aChildren = true) { foreach (var p in All(aChildren)) if (p.mPlaying) { p.mPlaying = p.mPaused = false; p.mAliveUntil = Time.sTime + p.startLifetime; } }
		public void Pause(bool aChildren = true) { foreach (var p in All(aChildren)) if (p.mPlaying) p.mPaused = true; }
		public void Clear(bool aChildren = true) { foreach (var p in All(aChildren)) p.mAliveUntil = 0; }
		/// <summary>
		/// aRestart is ignored and time is set to t either way, unlike Unity, where a false restart
		/// advances from the current time.
		/// </summary>
		public void Simulate(float t, bool aChildren = true, bool aRestart = true) { foreach (var p in All(aChildren)) { p.mPlaying = p.mPaused = true; p.time = t; } }
		public bool IsAlive(bool aChildren = true) { return All(aChildren).Any(p => p.mPlaying || Time.sTime < p.mAliveUntil); }
		internal override void EngineAwake() { if (playOnAwake) Play(false); }
		internal override void EngineStep()
		{
			if (!mPlaying || mPaused) return;
			time += Time.deltaTime * playbackSpeed;
			if (!loop && time >= duration + startDelay) Stop(false);
		}
	}

	public class Texture : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Material() { }
		public Material(Material m) { color = m.color; mName = m.mName; }
		/// <summary>
		/// Empty body: the texture is dropped, unlike Unity, which assigns it to the named
		/// property.
		/// </summary>
		public void SetTexture(string n, Texture t) { }
	}

	public class Renderer : Component
	{
		bool mEnabled = true;
		Material mMaterial;
		public bool enabled { get { return mEnabled; } set { mEnabled = value; } }
		public Material material { get { return mMaterial ?? (mMaterial = new Material()); } set { mMaterial = value; } }
		public Bounds MeshBounds = new Bounds(Vector3.zero, Vector3.one);   // host helper: the mesh's box in local space (unit cube unless set)
		public Bounds bounds { get { return Collider.WorldBox(transform, MeshBounds); } }
		internal override void OnCloned() { if (mMaterial != null) mMaterial = new Material(mMaterial); }
	}
	public class MeshRenderer : Renderer { }

	public class Light : Behaviour { }
	public class Projector : Behaviour { public float farClipPlane = 100f; }

	// Camera looks along its +z; screen is Screen.width x Screen.height, origin bottom-left.
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f, orthographicSize = 5f, nearClipPlane = 0.3f, depth;
		public bool orthographic;
		public int cullingMask = -1, eventMask = -1;   // eventMask: the layers whose colliders take touches through it
		public static Camera main { get { return Engine.All.OfType<Camera>().FirstOrDefault(c => c.Live && c.CompareTag("MainCamera")); } }
		public static Camera[] allCameras { get { return Engine.All.OfType<Camera>().Where(c => c.Live).ToArray(); } }
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		float HalfHeight(float z) { return orthographic ? orthographicSize : Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2) * z; }
		Vector3 Local(Vector3 s, float z)
		{
			float h = HalfHeight(z), nx = s.x / Screen.width * 2 - 1, ny = s.y / Screen.height * 2 - 1;
			return new Vector3(nx * h * aspect, ny * h, z);
		}
		Vector3 Eye(Vector3 l) { return transform.position + transform.rotation * l; }
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = HalfHeight(l.z);
			if (h == 0) return new Vector3(0, 0, l.z);
			return new Vector3((l.x / (h * aspect) + 1) / 2 * Screen.width, (l.y / h + 1) / 2 * Screen.height, l.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 s) { return Eye(Local(s, s.z)); }
		public Ray ScreenPointToRay(Vector3 s)
		{
			if (orthographic) return new Ray(Eye(Local(s, nearClipPlane)), transform.forward);
			// The perspective ray starts at the camera's position, unlike Unity, whose ray starts
			// on the near clip plane.
			return new Ray(transform.position, transform.rotation * Local(s, 1));
		}
	}
}
