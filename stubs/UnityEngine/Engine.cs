// Stand-in for the engine (UnityEngine): the host API and the frame loop. Plain replacement, not the engine itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<string> Lines = new List<string>();
		public static bool Echo = true;
		public static Func<string, bool> SceneLoader;
		public static Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();
		public static bool QuitRequested;
		public static List<Func<bool>> BusyChecks = new List<Func<bool>>();
		public static string Country = "US";
		public static int SystemMemorySize = 2048;           // MB, read by SystemInfo.systemMemorySize
		public static SystemLanguage Language = SystemLanguage.English;
		public static NetworkReachability Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string DataDir, PersistentDataPath, StreamingAssetsPath, AppDataPath;
		public static int Seed;

		// the world
		internal static List<GameObject> Objects = new List<GameObject>();
		internal static List<Component> All = new List<Component>();   // every component but transforms
		internal static List<Coroutine> Coroutines = new List<Coroutine>();
		internal static List<KeyValuePair<Object, float>> Doomed = new List<KeyValuePair<Object, float>>();
		internal static string PendingScene;
		internal static int NextId;
		static float sFixedAcc;
		static GameObject sMouseTarget;

		public static void Log(string aLine)
		{
			Lines.Add(aLine);
			if (Echo) Console.WriteLine(aLine);
		}

		public static void Reset(string aDataDir)
		{
			foreach (var go in Objects.ToArray()) go.Kill();
			Objects.Clear(); All.Clear(); Coroutines.Clear(); Doomed.Clear();
			PendingScene = null; sFixedAcc = 0; sMouseTarget = null; QuitRequested = false;
			Lines.Clear(); Prefabs.Clear(); BusyChecks.Clear();
			Time.Reset(); Input.Reset(); AudioClip.Reset(); Physics.Reset(); Application.Reset(); QualitySettings.Reset(); AudioListener.pause = false;
			Country = "US"; SystemMemorySize = 2048; Language = SystemLanguage.English; Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			DataDir = aDataDir;
			PersistentDataPath = Path.Combine(aDataDir, "persistent");
			StreamingAssetsPath = Path.Combine(aDataDir, "streaming");
			AppDataPath = Path.Combine(aDataDir, "data");
			foreach (var d in new[] { DataDir, PersistentDataPath, StreamingAssetsPath, AppDataPath }) Directory.CreateDirectory(d);
			// Every reset seeds Random with Seed, so runs repeat the same numbers; Unity picks a
			// different seed on each launch.
			Random.seed = Seed;
			PlayerPrefs.Load(Path.Combine(aDataDir, "prefs"));
		}

		public static bool Busy
		{
			get
			{
				if (PendingScene != null) return true;
				if (Coroutines.Any(c => !c.Done)) return true;
				if (All.OfType<AudioSource>().Any(a => a.Busy)) return true;
				return BusyChecks.Any(f => f());
			}
		}

		public static void Frame()
		{
			Time.BeginFrame();
			RunStarts();
			sFixedAcc += Time.deltaTime;
			while (sFixedAcc >= Time.fixedDeltaTime - 1e-5f)
			{
				sFixedAcc -= Time.fixedDeltaTime;
				Time.InFixed = true;
				Each("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
				Time.InFixed = false;
			}
			MouseMessages();
			Each("Update");
			foreach (var c in Coroutines.ToArray()) c.Step();
			Coroutines.RemoveAll(c => c.Done);
			foreach (var b in All.OfType<Animation>().ToArray()) if (b.Live) b.EngineStep();
			foreach (var b in All.ToArray()) if (b.Live && !(b is Animation)) b.EngineStep();
			Each("LateUpdate");
			Input.EndFrame();
			for (int i = 0; i < Doomed.Count; i++)
				if (Doomed[i].Value <= Time.time) { var o = Doomed[i].Key; Doomed.RemoveAt(i--); o.DestroyNow(); }
			if (PendingScene != null) LoadScene();
		}

		public static void Send(GameObject aTarget, string aMessage, object aArg = null)
		{
			if ((object)aTarget == null || aTarget.mDead || !aTarget.activeInHierarchy) return;
			foreach (var c in aTarget.mComponents.ToArray())
				if (c is MonoBehaviour mb && mb.enabled) Call(mb, aMessage, aArg);
		}

		// message plumbing
		static Dictionary<(Type, string, bool), MethodInfo> sMethods = new Dictionary<(Type, string, bool), MethodInfo>();
		// most-derived declaration first (private ones too); with an argument a one-parameter overload is preferred, else a parameterless one
		internal static MethodInfo FindMethod(Type aType, string aName, bool aWithArg)
		{
			if (sMethods.TryGetValue((aType, aName, aWithArg), out var m)) return m;
			for (var t = aType; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == aName && x.GetParameters().Length <= 1 && !x.IsGenericMethodDefinition)
					.OrderBy(x => x.GetParameters().Length == (aWithArg ? 1 : 0) ? 0 : 1).FirstOrDefault();
			return sMethods[(aType, aName, aWithArg)] = m;
		}

		internal static object Call(object aTarget, string aName, object aArg = null)
		{
			var m = FindMethod(aTarget.GetType(), aName, aArg != null);
			if (m == null) return null;
			object r = null;
			try { r = m.Invoke(aTarget, m.GetParameters().Length == 0 ? null : new[] { aArg }); }
			catch (TargetInvocationException e) { LogException(e.InnerException, aTarget.GetType().Name + "." + aName); }
			catch (ArgumentException e) { LogException(e, aTarget.GetType().Name + "." + aName); }
			if (r is IEnumerator en && aTarget is MonoBehaviour mb) mb.StartCoroutine(en);
			return r;
		}

		internal static void LogException(Exception e, string aWhere)
		{
			Log("exception: " + aWhere + ": " + e.Message);
			if (Echo) Console.Error.WriteLine(e);
		}

		static void Each(string aMessage)
		{
			foreach (var b in All.ToArray())
				if (b is MonoBehaviour mb && mb.mStarted && mb.Live) Call(mb, aMessage);
		}

		internal static void RunStarts()
		{
			for (bool any = true; any;)
			{
				any = false;
				foreach (var b in All.ToArray())
					if (!b.mStarted && b.mAwake && b.Live)
					{
						any = true; b.mStarted = true; b.EngineStart();
						if (b is MonoBehaviour) Call(b, "Start");
					}
			}
		}

		static void MouseMessages()
		{
			bool down = Input.GetMouseButton(0);
			if (Input.GetMouseButtonDown(0))
			{
				sMouseTarget = Pick(Input.mousePosition);
				if (sMouseTarget != null) Send(sMouseTarget, "OnMouseDown");
			}
			else if (down && sMouseTarget != null) Send(sMouseTarget, "OnMouseDrag");
			if (Input.GetMouseButtonUp(0) && sMouseTarget != null) { Send(sMouseTarget, "OnMouseUp"); sMouseTarget = null; }
		}

		/// <summary>What a touch at aScreen lands on, as the engine finds it: the first camera (highest depth, the main one first
		/// among equals) whose ray hits a collider it sees on its event layers and aTakes (null: any) accepts; null when none does.</summary>
		public static GameObject Pick(Vector3 aScreen, Func<Collider, bool> aTakes = null)
		{
			RaycastHit hit;
			foreach (var cam in Camera.allCameras.OrderByDescending(c => c.depth).ThenBy(c => c != Camera.main))
				if (Physics.Raycast(cam.ScreenPointToRay(aScreen), out hit, Mathf.Infinity, cam.cullingMask & cam.eventMask & Physics.DefaultRaycastLayers, aTakes)) return hit.collider.gameObject;
			return null;
		}

		static void LoadScene()
		{
			string name = PendingScene; PendingScene = null;
			var prefabs = new HashSet<GameObject>(Prefabs.Values);
			foreach (var go in Objects.ToArray())
				if (go.transform.parent == null && !go.mKeep && !prefabs.Contains(go)) go.DestroyNow();
			string old = Application.mLevel;
			Application.mLevel = name;   // already the new name while the scene's objects wake
			if (SceneLoader == null || !SceneLoader(name)) { Application.mLevel = old; return; }   // the loader logs why
			Log("scene: " + name);
		}

		internal static Type FindType(string aName)
		{
			foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
			{
				var t = a.GetType(aName);
				if (t != null) return t;
			}
			return null;
		}
	}
}
