// Stand-in for the engine (UnityEngine): Time, Debug, Application, Input, Screen, PlayerPrefs, Resources, WWW, the Java bridge. Plain replacement, not the engine itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		internal static double sTime;
		internal static bool InFixed;
		static float sDelta;
		static int sFrames;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public const float FrameLength = 1f / 60f;
		internal static void Reset() { sTime = 0; sDelta = 0; sFrames = 0; timeScale = 1f; fixedDeltaTime = 0.02f; }
		/// <summary>
		/// Each frame advances time by exactly 1/60 s times timeScale, however long the frame
		/// really took, and unscaledDeltaTime is always 1/60 s; Unity measures the real frame time
		/// instead.
		/// </summary>
		internal static void BeginFrame() { sFrames++; sDelta = FrameLength * timeScale; sTime += sDelta; }
		public static float deltaTime { get { return InFixed ? fixedDeltaTime : sDelta; } }
		public static float unscaledDeltaTime { get { return FrameLength; } }
		public static float time { get { return (float)sTime; } }
		public static int frameCount { get { return sFrames; } }
	}

	public static class Debug
	{
		public static void Log(object m) { Engine.Log("log: " + m); }
		public static void LogWarning(object m) { Engine.Log("warning: " + m); }
		public static void LogError(object m) { Engine.Log("error: " + m); }
		public static void DrawRay(Vector3 a, Vector3 d) { }
		public static void DrawRay(Vector3 a, Vector3 d, Color c) { }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawSphere(Vector3 c, float r) { }
		public static void DrawWireCube(Vector3 c, Vector3 s) { }
	}

	public enum SystemLanguage { Dutch, English, French, German, Italian, Portuguese, Russian, Spanish }
	public enum NetworkReachability { NotReachable = 0, ReachableViaLocalAreaNetwork = 2 }

	public static class Application
	{
		internal static string mLevel = "";
		internal static void Reset() { mLevel = ""; targetFrameRate = -1; }
		public static void LoadLevel(string aName) { Engine.PendingScene = aName; }
		public static AsyncOperation LoadLevelAsync(string aName) { Engine.PendingScene = aName; return new AsyncOperation(); }
		public static string loadedLevelName { get { return mLevel; } }
		public static void Quit() { Engine.QuitRequested = true; }
		public static string dataPath { get { return Engine.AppDataPath; } }
		public static string persistentDataPath { get { return Engine.PersistentDataPath; } }
		public static string streamingAssetsPath { get { return Engine.StreamingAssetsPath; } }
		public static NetworkReachability internetReachability { get { return Engine.Reachability; } }
		public static SystemLanguage systemLanguage { get { return Engine.Language; } }
		public static bool isEditor { get { return false; } }
		public static int targetFrameRate = -1;
	}

	public enum KeyCode { Escape = 27, Space = 32 }
	public struct Touch
	{
		public Vector2 position { get; internal set; }
	}

	public static class Input
	{
		static HashSet<KeyCode> sKeys = new HashSet<KeyCode>(), sPrev = new HashSet<KeyCode>();
		static bool sMouse, sPrevMouse;
		static Vector3 sMousePos, sAccel;
		internal static void Reset() { sKeys.Clear(); sPrev.Clear(); sMouse = sPrevMouse = false; sMousePos = Vector3.zero; sAccel = new Vector3(0, 0, -1); }
		internal static void EndFrame() { sPrev = new HashSet<KeyCode>(sKeys); sPrevMouse = sMouse; }
		// host setters
		public static void SetKey(KeyCode k, bool aDown) { if (aDown) sKeys.Add(k); else sKeys.Remove(k); }
		public static void SetMouse(bool aDown, Vector3 aScreenPos) { sMouse = aDown; sMousePos = aScreenPos; }
		public static void SetAcceleration(Vector3 a) { sAccel = a; }

		public static bool GetKey(KeyCode k) { return sKeys.Contains(k); }
		public static bool GetKeyDown(KeyCode k) { return sKeys.Contains(k) && !sPrev.Contains(k); }
		public static bool GetMouseButton(int b) { return b == 0 && sMouse; }
		public static bool GetMouseButtonDown(int b) { return b == 0 && sMouse && !sPrevMouse; }
		public static bool GetMouseButtonUp(int b) { return b == 0 && !sMouse && sPrevMouse; }
		public static Vector3 mousePosition { get { return sMousePos; } }
		public static Vector3 acceleration { get { return sAccel; } }
		/// <summary>
		/// The mouse stands in for one touch, counted while the button is held and in the frame it
		/// is released. GetTouch ignores its index and fills in only the position. Unity counts
		/// only real touches.
		/// </summary>
		public static int touchCount { get { return sMouse || sPrevMouse ? 1 : 0; } }
		public static Touch[] touches { get { return touchCount == 0 ? new Touch[0] : new[] { GetTouch(0) }; } }
		public static Touch GetTouch(int i) { return new Touch { position = sMousePos }; }
	}
	public static class iPhoneInput { public static Vector3 acceleration { get { return Input.acceleration; } } }

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1024 by 768, unlike Unity, which reports the real screen or window size.
		/// </summary>
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
		public static bool autorotateToLandscapeLeft = true, autorotateToLandscapeRight = true;
	}
	public static class SystemInfo
	{
		public static int systemMemorySize { get { return Engine.SystemMemorySize; } }
		public static int graphicsMemorySize { get { return 512; } }
	}
	public static class QualitySettings
	{
		static int sLevel = 3;
		internal static void Reset() { sLevel = 3; pixelLightCount = 1; }
		public static string[] names { get { return new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" }; } }
		public static int GetQualityLevel() { return sLevel; }
		/// <summary>
		/// Only the index is stored and aExpensive is ignored. Unity also applies the chosen
		/// level's settings, such as pixelLightCount; here that field keeps its own value.
		/// </summary>
		public static void SetQualityLevel(int i, bool aExpensive) { sLevel = i; }
		public static int pixelLightCount = 1;
	}

	// Kept in the file aDataDir/prefs (written on every change).
	public static class PlayerPrefs
	{
		static Dictionary<string, string> sValues = new Dictionary<string, string>();
		static string sFile;
		internal static void Load(string aFile)
		{
			sFile = aFile;
			sValues = File.Exists(aFile) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(aFile)) : new Dictionary<string, string>();
		}
		public static void Save() { if (sFile != null) File.WriteAllText(sFile, JsonSerializer.Serialize(sValues)); }
		static void Set(string k, string v) { sValues[k] = v; Save(); }
		static string Get(string k, char aType) { return sValues.TryGetValue(k, out var v) && v[0] == aType ? v.Substring(2) : null; }
		public static bool HasKey(string k) { return sValues.ContainsKey(k); }
		public static void DeleteKey(string k) { if (sValues.Remove(k)) Save(); }
		public static void SetString(string k, string v) { Set(k, "s:" + v); }
		public static string GetString(string k, string d = "") { return Get(k, 's') ?? d; }
	}

	// Prefab paths give what the host registered (Engine.Prefabs); any other path gives a blank AudioClip named after the path
	// (1 s long).
	public static class Resources
	{
		public static Object Load(string aPath, Type t)
		{
			if (Engine.Prefabs.TryGetValue(aPath, out var go)) return t.IsInstanceOfType(go) ? go : null;
			if (t == typeof(Object) || t == typeof(AudioClip)) return AudioClip.ForPath(aPath);
			return null;
		}
	}

	// file:// and plain paths: the file is read at once; other URLs fail.
	public class WWW
	{
		public string url { get; private set; }
		public byte[] bytes { get; private set; }
		public string error { get; private set; }
		public bool isDone { get { return true; } }
		public WWW(string aUrl)
		{
			url = aUrl;
			var p = aUrl.StartsWith("file://") ? aUrl.Substring(7) : aUrl;
			if (p.Contains("://")) error = "Could not resolve host";
			else if (!File.Exists(p)) error = "Couldn't open file " + p;
			else bytes = File.ReadAllBytes(p);
		}
	}

	// The device bridge: every call is logged as "java: Class.method(args)". downloadNookExpansion(url, folder, name)
	// finishes at once: the file name appears in the folder.
	public class AndroidJavaObject : IDisposable
	{
		internal string mClass;
		public AndroidJavaObject(string aClass, params object[] aArgs) { mClass = aClass; }
		object Do(Type t, string aMethod, object[] aArgs)
		{
			Engine.Log("java: " + mClass + "." + aMethod + "(" + string.Join(", ", aArgs.Select(a => a?.ToString() ?? "null")) + ")");
			if (aMethod == "downloadNookExpansion")
			{
				Directory.CreateDirectory((string)aArgs[1]);
				File.WriteAllText(Path.Combine((string)aArgs[1], (string)aArgs[2]), "");
			}
			// No Java object exists: an object result is a new bridge named after the call, except
			// that Locale.getDefault keeps the class name. So new
			// AndroidJavaClass("java.util.Locale").CallStatic<AndroidJavaObject>("getDefault").Call<string>("getCountry")
			// gives Engine.Country, "US" after a reset, while any other string call gives "".
			if (t == typeof(AndroidJavaObject)) return new AndroidJavaObject(mClass == "java.util.Locale" && aMethod == "getDefault" ? mClass : mClass + "." + aMethod + "()");
			if (t == typeof(string)) return mClass == "java.util.Locale" && aMethod == "getCountry" ? Engine.Country : "";
			return t == null || !t.IsValueType ? null : Activator.CreateInstance(t);
		}
		public T Call<T>(string aMethod, params object[] aArgs) { return (T)Do(typeof(T), aMethod, aArgs); }
		public void CallStatic(string aMethod, params object[] aArgs) { Do(null, aMethod, aArgs); }
		public T CallStatic<T>(string aMethod, params object[] aArgs) { return (T)Do(typeof(T), aMethod, aArgs); }
		public void Dispose() { }
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string aClass) : base(aClass) { }
	}
}
