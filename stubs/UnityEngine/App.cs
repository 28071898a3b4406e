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
		internal static double sTime, sReal;
		internal static bool InFixed;
		static float sDelta;
		static int sFrames;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public const float FrameLength = 1f / 60f;
		internal static void Reset() { sTime = sReal = 0; sDelta = 0; sFrames = 0; timeScale = 1f; fixedDeltaTime = 0.02f; }
		internal static void BeginFrame() { sFrames++; sDelta = FrameLength * timeScale; sTime += sDelta; sReal += FrameLength; }
		public static float deltaTime { get { return InFixed ? fixedDeltaTime : sDelta; } }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float unscaledDeltaTime { get { return FrameLength; } }
		public static float time { get { return (float)sTime; } }
		public static float timeSinceLevelLoad { get { return (float)sTime; } }
		public static float unscaledTime { get { return (float)sReal; } }
		public static float realtimeSinceStartup { get { return (float)sReal; } }
		public static int frameCount { get { return sFrames; } }
	}

	public static class Debug
	{
		public static bool isDebugBuild { get { return true; } }
		public static void Log(object m) { Engine.Log("log: " + m); }
		public static void Log(object m, Object c) { Log(m); }
		public static void LogWarning(object m) { Engine.Log("warning: " + m); }
		public static void LogWarning(object m, Object c) { LogWarning(m); }
		public static void LogError(object m) { Engine.Log("error: " + m); }
		public static void LogError(object m, Object c) { LogError(m); }
		public static void LogException(Exception e) { Engine.LogException(e, "Debug.LogException"); }
		public static void DrawRay(Vector3 a, Vector3 d) { }
		public static void DrawRay(Vector3 a, Vector3 d, Color c) { }
		public static void DrawRay(Vector3 a, Vector3 d, Color c, float t) { }
		public static void DrawLine(Vector3 a, Vector3 b) { }
		public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
		public static void DrawLine(Vector3 a, Vector3 b, Color c, float t) { }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawSphere(Vector3 c, float r) { }
		public static void DrawWireSphere(Vector3 c, float r) { }
		public static void DrawWireCube(Vector3 c, Vector3 s) { }
		public static void DrawCube(Vector3 c, Vector3 s) { }
		public static void DrawLine(Vector3 a, Vector3 b) { }
	}

	public enum SystemLanguage { Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown = 41 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

	public static class Application
	{
		internal static string mLevel = "";
		internal static void Reset() { mLevel = ""; targetFrameRate = -1; }
		public static void LoadLevel(string aName) { Engine.PendingScene = aName; }
		public static AsyncOperation LoadLevelAsync(string aName) { Engine.PendingScene = aName; return new AsyncOperation(); }
		public static string loadedLevelName { get { return mLevel; } }
		public static bool isLoadingLevel { get { return Engine.PendingScene != null; } }
		public static void Quit() { Engine.QuitRequested = true; }
		public static string dataPath { get { return Engine.AppDataPath; } }
		public static string persistentDataPath { get { return Engine.PersistentDataPath; } }
		public static string streamingAssetsPath { get { return Engine.StreamingAssetsPath; } }
		public static string temporaryCachePath { get { return Engine.DataDir; } }
		public static NetworkReachability internetReachability { get { return Engine.Reachability; } }
		public static SystemLanguage systemLanguage { get { return Engine.Language; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static bool isMobilePlatform { get { return true; } }
		public static int targetFrameRate = -1;
		public static bool runInBackground;
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow, Menu = 319, Mouse0 = 323, Mouse1, Mouse2
	}
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public int fingerId { get; internal set; }
		public Vector2 position { get; internal set; }
		public Vector2 deltaPosition { get; internal set; }
		public TouchPhase phase { get; internal set; }
		public int tapCount { get; internal set; }
	}

	public static class Input
	{
		static HashSet<KeyCode> sKeys = new HashSet<KeyCode>(), sPrev = new HashSet<KeyCode>();
		static bool sMouse, sPrevMouse;
		static Vector3 sMousePos, sPrevMousePos, sAccel;
		internal static void Reset() { sKeys.Clear(); sPrev.Clear(); sMouse = sPrevMouse = false; sMousePos = sPrevMousePos = Vector3.zero; sAccel = new Vector3(0, 0, -1); }
		internal static void EndFrame() { sPrev = new HashSet<KeyCode>(sKeys); sPrevMouse = sMouse; sPrevMousePos = sMousePos; }
		// host setters
		public static void SetKey(KeyCode k, bool aDown) { if (aDown) sKeys.Add(k); else sKeys.Remove(k); }
		public static void SetMouse(bool aDown, Vector3 aScreenPos) { sMouse = aDown; sMousePos = aScreenPos; }
		public static void SetAcceleration(Vector3 a) { sAccel = a; }

		public static bool GetKey(KeyCode k) { return sKeys.Contains(k); }
		public static bool GetKeyDown(KeyCode k) { return sKeys.Contains(k) && !sPrev.Contains(k); }
		public static bool GetKeyUp(KeyCode k) { return !sKeys.Contains(k) && sPrev.Contains(k); }
		public static bool anyKey { get { return sKeys.Count > 0 || sMouse; } }
		public static bool anyKeyDown { get { return sKeys.Any(k => !sPrev.Contains(k)) || GetMouseButtonDown(0); } }
		public static bool GetMouseButton(int b) { return b == 0 && sMouse; }
		public static bool GetMouseButtonDown(int b) { return b == 0 && sMouse && !sPrevMouse; }
		public static bool GetMouseButtonUp(int b) { return b == 0 && !sMouse && sPrevMouse; }
		public static Vector3 mousePosition { get { return sMousePos; } }
		public static Vector3 acceleration { get { return sAccel; } }
		public static bool multiTouchEnabled = true;
		public static int touchCount { get { return sMouse || sPrevMouse ? 1 : 0; } }
		public static Touch[] touches { get { return touchCount == 0 ? new Touch[0] : new[] { GetTouch(0) }; } }
		public static Touch GetTouch(int i)
		{
			var d = (Vector2)(sMousePos - sPrevMousePos);
			var ph = !sMouse ? TouchPhase.Ended : !sPrevMouse ? TouchPhase.Began : d.sqrMagnitude > 0 ? TouchPhase.Moved : TouchPhase.Stationary;
			return new Touch { fingerId = 0, position = sMousePos, deltaPosition = sPrevMouse ? d : Vector2.zero, phase = ph, tapCount = 1 };
		}
	}
	public static class iPhoneInput { public static Vector3 acceleration { get { return Input.acceleration; } } }

	public static class Screen
	{
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
		public static float dpi { get { return 132; } }
		public static bool autorotateToLandscapeLeft = true, autorotateToLandscapeRight = true, autorotateToPortrait, autorotateToPortraitUpsideDown;
		public static int sleepTimeout;
		public static bool fullScreen = true;
	}
	public static class SystemInfo
	{
		public static int systemMemorySize { get { return Engine.SystemMemorySize; } }
		public static int graphicsMemorySize { get { return 512; } }
		public static string deviceModel { get { return "StandIn"; } }
		public static string deviceUniqueIdentifier { get { return "0000"; } }
		public static string operatingSystem { get { return "Android OS 4.4"; } }
	}
	public static class QualitySettings
	{
		static int sLevel = 3;
		internal static void Reset() { sLevel = 3; pixelLightCount = 1; }
		public static string[] names { get { return new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" }; } }
		public static int GetQualityLevel() { return sLevel; }
		public static void SetQualityLevel(int i) { sLevel = i; }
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
		public static void DeleteAll() { sValues.Clear(); Save(); }
		public static void SetInt(string k, int v) { Set(k, "i:" + v); }
		public static void SetFloat(string k, float v) { Set(k, "f:" + v.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
		public static void SetString(string k, string v) { Set(k, "s:" + v); }
		public static int GetInt(string k, int d = 0) { var v = Get(k, 'i'); return v == null ? d : int.Parse(v); }
		public static float GetFloat(string k, float d = 0) { var v = Get(k, 'f'); return v == null ? d : float.Parse(v, System.Globalization.CultureInfo.InvariantCulture); }
		public static string GetString(string k, string d = "") { return Get(k, 's') ?? d; }
	}

	// Prefab paths give what the host registered (Engine.Prefabs); any other path gives a blank AudioClip named after the path
	// (length from Engine.ClipLengths by path or last part, else DefaultClipLength).
	public static class Resources
	{
		public static Object Load(string aPath) { return Load(aPath, typeof(Object)); }
		public static T Load<T>(string aPath) where T : Object { return Load(aPath, typeof(T)) as T; }
		public static Object Load(string aPath, Type t)
		{
			if (Engine.Prefabs.TryGetValue(aPath, out var go)) return t.IsInstanceOfType(go) ? go : null;
			if (t == typeof(Object) || t == typeof(AudioClip)) return AudioClip.ForPath(aPath);
			return null;
		}
		public static void UnloadUnusedAssets() { }
	}

	// file:// and plain paths: the file is read at once; other URLs fail.
	public class WWW : IDisposable
	{
		public string url { get; private set; }
		public byte[] bytes { get; private set; }
		public string error { get; private set; }
		public bool isDone { get { return true; } }
		public float progress { get { return 1f; } }
		public string text { get { return bytes == null ? "" : System.Text.Encoding.UTF8.GetString(bytes); } }
		public WWW(string aUrl)
		{
			url = aUrl;
			var p = aUrl.StartsWith("file://") ? aUrl.Substring(7) : aUrl;
			if (p.Contains("://")) error = "Could not resolve host";
			else if (!File.Exists(p)) error = "Couldn't open file " + p;
			else bytes = File.ReadAllBytes(p);
		}
		public void Dispose() { }
	}

	// The device bridge: every call is logged as "java: Class.method(args)".
	public class AndroidJavaObject : IDisposable
	{
		internal string mClass;
		public AndroidJavaObject(string aClass, params object[] aArgs) { mClass = aClass; }
		object Do(Type t, string aMethod, object[] aArgs)
		{
			Engine.Log("java: " + mClass + "." + aMethod + "(" + string.Join(", ", aArgs.Select(a => a?.ToString() ?? "null")) + ")");
			if (t == typeof(AndroidJavaObject)) return new AndroidJavaObject(mClass == "java.util.Locale" && aMethod == "getDefault" ? mClass : mClass + "." + aMethod + "()");
			if (t == typeof(string)) return mClass == "java.util.Locale" && aMethod == "getCountry" ? Engine.Country : "";
			return t == null || !t.IsValueType ? null : Activator.CreateInstance(t);
		}
		public void Call(string aMethod, params object[] aArgs) { Do(null, aMethod, aArgs); }
		public T Call<T>(string aMethod, params object[] aArgs) { return (T)Do(typeof(T), aMethod, aArgs); }
		public void CallStatic(string aMethod, params object[] aArgs) { Do(null, aMethod, aArgs); }
		public T CallStatic<T>(string aMethod, params object[] aArgs) { return (T)Do(typeof(T), aMethod, aArgs); }
		public T Get<T>(string aField) { return (T)Do(typeof(T), aField, new object[0]); }
		public T GetStatic<T>(string aField) { return (T)Do(typeof(T), aField, new object[0]); }
		public void Dispose() { }
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string aClass) : base(aClass) { }
	}
}
