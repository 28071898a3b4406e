// The engine's part: scene table, fresh world and globals, input script, frame loop until idle or quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;

namespace Host
{
	/// <summary>Marks a static class with `public static void Build()` as the builder of scene NAME.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class SceneAttribute : Attribute
	{
		public string Name;
		public SceneAttribute(string aName) { Name = aName; }
	}

	public class RunOptions
	{
		public string Scene = "LoadingScene";
		public string Input = "";                  // input script text, one command a line
		public int Seed;
		public string DataDir;                     // null: a fresh temp folder
		public bool Offline;
		public SystemLanguage Language = SystemLanguage.English;
		public string Country = "US";
		public Dictionary<string, string> Set = new Dictionary<string, string>();   // PawPatrol_Globals fields (or CLASS.FIELD) set after the reset
		public Action Setup;                       // after the reset, before the start scene (files, prefs, globals)
		public float MaxSeconds = 120;             // cap on the wait for idle after the script
	}

	public static class Runner
	{
		const int FPS = 60;
		static readonly string[] Commands = { "wait", "until", "tap", "hold", "drag", "key", "holdkey", "tilt" };

		public static readonly Dictionary<string, MethodInfo> Scenes = typeof(Runner).Assembly.GetTypes()
			.Where(t => t.GetCustomAttribute<SceneAttribute>() != null)
			.ToDictionary(t => t.GetCustomAttribute<SceneAttribute>().Name, t => t.GetMethod("Build"));

		public static List<string> Run(RunOptions o)
		{
			List<string[]> script = Parse(o.Input);
			Engine.Seed = o.Seed;
			Engine.Reset(o.DataDir ?? Directory.CreateTempSubdirectory("game-").FullName);
			ResetGlobals();
			Engine.Reachability = o.Offline ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
			Engine.Language = o.Language;
			Engine.Country = o.Country;
			Engine.SceneLoader = LoadScene;
			foreach (KeyValuePair<string, string> kv in o.Set)
			{
				int dot = kv.Key.LastIndexOf('.');
				Type type = dot < 0 ? typeof(PawPatrol_Globals) : typeof(PawPatrol_Globals).Assembly.GetType(kv.Key.Substring(0, dot)) ?? typeof(Engine).Assembly.GetType("UnityEngine." + kv.Key.Substring(0, dot));
				FieldInfo f = type?.GetField(kv.Key.Substring(dot + 1), BindingFlags.Static | BindingFlags.Public);
				if (f == null) throw new FormatException("--set: no static field " + (dot < 0 ? "PawPatrol_Globals." : "") + kv.Key);
				f.SetValue(null, f.FieldType.IsEnum ? Enum.Parse(f.FieldType, kv.Value, true) : Convert.ChangeType(kv.Value, f.FieldType, CultureInfo.InvariantCulture));
			}
			if (o.Setup != null) o.Setup();
			Application.LoadLevel(o.Scene);
			Frames(1);
			foreach (string[] c in script)
			{
				if (Engine.QuitRequested) break;
				Engine.Log("input: " + string.Join(" ", c));
				Do(c);
			}
			int idle = 0;
			for (int f = 0; f < o.MaxSeconds * FPS && idle < FPS && !Engine.QuitRequested; f++)
			{
				Engine.Frame();
				idle = Engine.Busy ? 0 : idle + 1;
			}
			if (idle < FPS && !Engine.QuitRequested) Engine.Log("input: still busy after " + o.MaxSeconds + " s");
			Engine.Log("scene at end: " + Application.loadedLevelName);
			return new List<string>(Engine.Lines);
		}

		// The Downtown mission is the game's one purchase: its scenes open only once it is bought, as the mission select
		// lets them, so no start or setting that skips the mission select passes the purchase check (nor the results of
		// the Downtown level).
		static readonly string[] Paid = { "downtownPrototype", "MissionSetupScreenChase_Downtown", "MissionSetupScreenEverest", "Everest_mini_activity", "Chase_mini_activity_2" };

		static bool LoadScene(string aName)
		{
			bool paid = Paid.Contains(aName) || aName == "LevelComplete" && PawPatrol_Globals.SELECTED_LEVEL == PawPatrol_Globals.SelectedLevel.Downtown;
			if (paid && !StoreKitHandler.isDowntownIAPPurchased) { Engine.Log("not purchased: " + aName); return false; }
			if (!Scenes.TryGetValue(aName, out MethodInfo build)) { Engine.Log("unknown scene: " + aName); return false; }
			Build.Begin();
			build.Invoke(null, null);
			Build.End();
			return true;
		}

		/// <summary>Every static field of the Game assembly back to its initial value: zeroed, then the type initializers
		/// re-run (called through IL: reflection's TypeInitializer.Invoke no longer re-runs one).</summary>
		static void ResetGlobals()
		{
			Type[] types = typeof(PawPatrol_Globals).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters).ToArray();
			foreach (Type t in types)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			foreach (Type t in types)
				if (t.TypeInitializer != null)
				{
					DynamicMethod m = new DynamicMethod("cctor", null, Type.EmptyTypes, t.Module, true);
					ILGenerator il = m.GetILGenerator();
					il.Emit(OpCodes.Call, t.TypeInitializer);
					il.Emit(OpCodes.Ret);
					m.Invoke(null, null);
				}
		}

		/// <summary>Checks the whole script first; a bad line throws FormatException naming the line.</summary>
		static List<string[]> Parse(string aText)
		{
			List<string[]> list = new List<string[]>();
			string[] lines = (aText ?? "").Split('\n');
			for (int i = 0; i < lines.Length; i++)
			{
				string[] c = lines[i].Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				if (c.Length == 0 || c[0].StartsWith("#")) continue;
				int args = Array.IndexOf(Commands, c[0]) < 0 ? -1 : c[0] == "tilt" ? 3 : c[0] == "hold" || c[0] == "drag" || c[0] == "holdkey" ? 2 : 1;
				bool ok = args == c.Length - 1;
				if (ok && (c[0] == "wait" || c[0] == "hold" || c[0] == "holdkey" || c[0] == "tilt")) ok = c.Skip(c[0] == "tilt" ? 1 : c.Length - 1).All(v => float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out _));
				if (ok && (c[0] == "key" || c[0] == "holdkey")) ok = Enum.TryParse(c[1], true, out KeyCode _);
				if (!ok) throw new FormatException("input line " + (i + 1) + ": bad command '" + lines[i].Trim() + "' (wait SECONDS, until SCENE, tap NAME, hold NAME SECONDS, drag NAME NAME, key KEY, holdkey KEY SECONDS, tilt X Y Z)");
				list.Add(c);
			}
			return list;
		}

		static void Do(string[] c)
		{
			switch (c[0])
			{
				case "wait": Frames(Seconds(c[1])); break;
				case "until":
					for (int f = 0; f < 120 * FPS && Application.loadedLevelName != c[1] && !Engine.QuitRequested; f++) Engine.Frame();
					if (Application.loadedLevelName != c[1]) Engine.Log("input: until " + c[1] + ": not reached");
					break;
				case "tap":
					GameObject o = Find(c[1]);
					if (o == null) break;
					if (!Point(o, out Vector3 at)) { Nothing(c); break; }
					if ((o = Pressed(c, o, at)) == null) break;
					Engine.Send(o, "OnPress", true);
					Engine.Send(o, "OnPress", false);
					Engine.Send(o, "OnClick");
					Frames(1);
					break;
				case "hold": Mouse(c, c[1], Seconds(c[2])); break;
				case "drag": Mouse(c, c[2], 30); break;
				case "key":
				case "holdkey":
					KeyCode k = Enum.Parse<KeyCode>(c[1], true);
					Input.SetKey(k, true);
					Frames(c[0] == "key" ? 1 : Seconds(c[2]));
					Input.SetKey(k, false);
					Frames(1);
					break;
				case "tilt": Input.SetAcceleration(new Vector3(Number(c[1]), Number(c[2]), Number(c[3]))); break;
			}
		}

		/// <summary>Mouse pressed at A's screen point, moved to B's over aFrames frames, released; what the press lands on (see
		/// Pressed) also gets the UI plug-in's OnPress(true) at the press and OnPress(false) at the release. A point off the
		/// screen is not touched: the frames pass with no press.</summary>
		static void Mouse(string[] c, string aTo, int aFrames)
		{
			GameObject a = Find(c[1]), b = Find(aTo);
			if (a == null || b == null) return;
			Point(b, out Vector3 q);
			if (!Point(a, out Vector3 p)) { Nothing(c); Frames(aFrames + 1); return; }
			GameObject pressed = null;
			for (int f = 0; f <= aFrames && !Engine.QuitRequested; f++)
			{
				Input.SetMouse(true, Vector3.Lerp(p, q, (float)f / Math.Max(aFrames, 1)));
				if (f == 0 && (pressed = Pressed(c, a, p)) != null) Engine.Send(pressed, "OnPress", true);
				Engine.Frame();
			}
			Input.SetMouse(false, q);
			if (pressed != null) Engine.Send(pressed, "OnPress", false);
			Frames(1);
		}

		/// <summary>aObj's screen point through the deepest camera that sees its layer and shows it, as the UI plug-in's camera
		/// finds it: the middle of the part of its collider on the screen (else its position); false when it is on no screen.</summary>
		static bool Point(GameObject aObj, out Vector3 aPoint)
		{
			aPoint = Vector3.zero;
			foreach (Camera cam in Camera.allCameras.Where(k => (k.cullingMask & (1 << aObj.layer)) != 0).OrderByDescending(k => k.depth).ThenBy(k => k != Camera.main))
				if (Point(aObj, cam, out aPoint)) return true;
			return false;
		}

		static bool Point(GameObject aObj, Camera cam, out Vector3 aPoint)
		{
			aPoint = Vector3.zero;
			Collider col = aObj.GetComponent<Collider>();
			Bounds b = col != null ? col.bounds : new Bounds(aObj.transform.position, Vector3.zero);
			Vector3[] corners = Enumerable.Range(0, 8).Select(i => cam.WorldToScreenPoint(new Vector3((i & 1) == 0 ? b.min.x : b.max.x, (i & 2) == 0 ? b.min.y : b.max.y, (i & 4) == 0 ? b.min.z : b.max.z))).ToArray();
			if (corners.Any(p => p.z <= 0)) return false;
			float x0 = Math.Max(corners.Min(p => p.x), 0), x1 = Math.Min(corners.Max(p => p.x), Screen.width);
			float y0 = Math.Max(corners.Min(p => p.y), 0), y1 = Math.Min(corners.Max(p => p.y), Screen.height);
			aPoint = new Vector3((x0 + x1) / 2, (y0 + y1) / 2, 0);
			return x0 <= x1 && y0 <= y1;
		}

		/// <summary>What a finger at aPoint presses: the first collider under it, a disabled widget passed over, as the UI
		/// plug-in's camera does. Logs when that is not the named object, or nothing.</summary>
		static GameObject Pressed(string[] c, GameObject aTarget, Vector3 aPoint)
		{
			GameObject hit = Engine.Pick(aPoint, k => { UIWidget w = k.GetComponent<UIWidget>(); return w == null || w.enabled; });
			if (hit == null) Nothing(c);
			else if (hit != aTarget) Engine.Log("input: " + c[0] + " " + c[1] + ": hit " + hit.name);
			return hit;
		}

		static void Nothing(string[] c) { Engine.Log("input: " + c[0] + " " + c[1] + ": nothing to tap"); }

		static GameObject Find(string aName)
		{
			GameObject o = GameObject.Find(aName);
			if (o == null) Engine.Log("input: " + aName + " not found");
			return o;
		}

		static float Number(string aText) { return float.Parse(aText, CultureInfo.InvariantCulture); }

		static int Seconds(string aText) { return (int)Math.Round(Number(aText) * FPS); }

		static void Frames(int aCount)
		{
			for (int f = 0; f < aCount && !Engine.QuitRequested; f++) Engine.Frame();
		}
	}
}
