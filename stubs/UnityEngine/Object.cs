// Stand-in for the engine (UnityEngine): Object, Component, Behaviour, MonoBehaviour, ScriptableObject, coroutines. Plain replacement, not the engine itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool mDead;
		internal int mId = ++Engine.NextId;
		internal string mName = "";
		public virtual string name { get { return mName; } set { mName = value; } }
		public int GetInstanceID() { return mId; }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
		public override bool Equals(object o) { return o is Object ob ? this == ob : (o == null && mDead); }
		public override int GetHashCode() { return mId; }
		static bool Gone(Object o) { return (object)o == null || o.mDead; }
		public static bool operator ==(Object a, Object b) { return Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Gone(o); }

		public static void Destroy(Object o) { Destroy(o, 0f); }
		public static void Destroy(Object o, float t) { if (!Gone(o)) Engine.Doomed.Add(new KeyValuePair<Object, float>(o, Time.time + t)); }
		internal virtual void DestroyNow() { mDead = true; }
		/// <summary>
		/// Given a child object or a component on one, this stub marks the root of the whole
		/// hierarchy to survive scene loads. Unity only honours DontDestroyOnLoad for root objects
		/// and warns otherwise.
		/// </summary>
		public static void DontDestroyOnLoad(Object o)
		{
			var go = o as GameObject ?? (o as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.mKeep = true;
		}

		public static Object Instantiate(Object o) { return Clone.Make(o); }
		public static Object Instantiate(Object o, Vector3 aPos, Quaternion aRot)
		{
			var r = Clone.Make(o);
			var t = (r as GameObject)?.transform ?? (r as Component)?.transform;
			if (t != null) { t.position = aPos; t.rotation = aRot; }
			return r;
		}

		public static Object FindObjectOfType(Type t) { return FindObjectsOfType(t).FirstOrDefault(); }
		/// <summary>
		/// This stub searches only components on active objects, so asking for GameObject here
		/// gives an empty array. Unity returns the active GameObjects instead.
		/// </summary>
		public static Object[] FindObjectsOfType(Type t)
		{
			return Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.mComponents).Where(c => t.IsInstanceOfType(c)).ToArray();
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
	}

	// Instantiate: copy of a built object tree; fields pointing inside the copy are re-pointed. As the engine does, a script's
	// public fields of serializable types are copied, other fields keep the values a fresh instance has; stand-ins copy all.
	static class Clone
	{
		static Dictionary<Type, FieldInfo[]> sFields = new Dictionary<Type, FieldInfo[]>();
		static FieldInfo[] Fields(Type t)
		{
			if (sFields.TryGetValue(t, out var f)) return f;
			var l = new List<FieldInfo>();
			for (var x = t; x != null && x != typeof(Object); x = x.BaseType)
				l.AddRange(x.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
			return sFields[t] = l.ToArray();
		}
		static readonly MethodInfo sMemberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
		static T Copy<T>(T o) where T : Object { var c = (T)sMemberwise.Invoke(o, null); c.mId = ++Engine.NextId; return c; }

		internal static Object Make(Object o)
		{
			if (o is Component comp) { var g = (GameObject)Make(comp.gameObject); return g.mComponents[comp.gameObject.mComponents.IndexOf(comp)]; }
			if (!(o is GameObject src)) return Copy(o);
			var map = new Dictionary<Object, Object>();
			var gos = new List<GameObject>();
			foreach (var t in src.transform.Walk())
			{
				var g = Copy(t.gameObject); map[t.gameObject] = g; gos.Add(g);
				foreach (var c in t.gameObject.mComponents) map[c] = (Component)Activator.CreateInstance(c.GetType(), true);
			}
			foreach (var kv in map.ToList())
			{
				bool go = kv.Key is GameObject;
				foreach (var f in Fields(kv.Key.GetType()))
				{
					var v = f.GetValue(kv.Key);
					if (go || (f.IsPublic || f.DeclaringType.Assembly == typeof(Object).Assembly) && Serial(f.FieldType, v)) f.SetValue(kv.Value, Map(v, map));
				}
			}
			var root = (GameObject)map[src];
			root.transform.mParent = null;
			root.mName = src.name + "(Clone)";
			root.mKeep = false;
			// A clone of a registered prefab starts active even when the prefab itself is
			// inactive. Unity gives the clone the source's own active state.
			if (Engine.Prefabs.ContainsValue(src)) root.mActive = true;
			foreach (var g in gos)
			{
				Engine.Objects.Add(g);
				foreach (var c in g.mComponents)
				{
					c.mAwake = c.mStarted = false;
					if (!(c is Transform)) Engine.All.Add(c);
					c.OnCloned();
				}
			}
			GameObject.Activated(root, false);
			return root;
		}

		static bool Serial(Type t, object v)
		{
			if ((t == typeof(object) || t.IsInterface) && v != null) t = v.GetType();
			if (typeof(Delegate).IsAssignableFrom(t)) return false;
			if (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.IsArray) return true;
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return true;
#pragma warning disable SYSLIB0050
			return (t.Attributes & TypeAttributes.Serializable) != 0 && t.Assembly != typeof(object).Assembly;
#pragma warning restore SYSLIB0050
		}

		static object Map(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out var n) ? n : o;
			if (v is Array a)
			{
				var b = (Array)a.Clone();
				for (int i = 0; i < b.Length; i++) b.SetValue(Map(b.GetValue(i), map), i);
				return b;
			}
			if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				var b = (IList)Activator.CreateInstance(v.GetType());
				foreach (var e in l) b.Add(Map(e, map));
				return b;
			}
			return v;
		}
	}

	public class Component : Object
	{
		internal GameObject mGameObject;
		internal bool mAwake, mStarted;
		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject.transform; } }
		public override string name { get { return mGameObject.name; } set { mGameObject.name = value; } }
		public string tag { get { return mGameObject.tag; } set { mGameObject.tag = value; } }
		public bool CompareTag(string t) { return mGameObject.CompareTag(t); }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public T GetComponent<T>() { return mGameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return mGameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return mGameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return mGameObject.GetComponentsInChildren<T>(false); }
		public T GetComponentInParent<T>() { return mGameObject.GetComponentInParent<T>(); }

		// engine hooks
		internal virtual bool Live { get { return !mDead && mGameObject.activeInHierarchy; } }
		internal virtual void EngineAwake() { }
		internal virtual void EngineStart() { }
		internal virtual void EngineStep() { }
		internal virtual void OnCloned() { }
		internal override void DestroyNow()
		{
			if (mDead) return;
			if (mGameObject.activeInHierarchy && this is Behaviour b && b.enabled && mAwake) Engine.Call(this, "OnDisable");
			if (mAwake && this is MonoBehaviour) Engine.Call(this, "OnDestroy");
			mDead = true;
			mGameObject.mComponents.Remove(this);
			Engine.All.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		bool mEnabled = true;
		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				if (mEnabled == value) return;
				mEnabled = value;
				if (mAwake && !mDead && mGameObject.activeInHierarchy && this is MonoBehaviour) Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
		internal override bool Live { get { return mEnabled && base.Live; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator e) { return new Coroutine(this, Coroutine.NameOf(e), e); }
		public Coroutine StartCoroutine(string aName) { return StartCoroutine(aName, null); }
		public Coroutine StartCoroutine(string aName, object aArg)
		{
			var m = Engine.FindMethod(GetType(), aName, aArg != null);
			if (m == null) { Debug.LogError("Coroutine '" + aName + "' couldn't be started!"); return null; }
			var e = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { aArg }) as IEnumerator;
			return e == null ? null : new Coroutine(this, aName, e) { mByName = true };
		}
		/// <summary>
		/// As in Unity, only coroutines started by name stop here. This stub has no way to stop a
		/// coroutine by its enumerator or Coroutine, and no StopAllCoroutines.
		/// </summary>
		public void StopCoroutine(string aName) { foreach (var c in Engine.Coroutines) if (c.mOwner == this && c.mByName && c.mName == aName) c.Done = true; }
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
		public static ScriptableObject CreateInstance(string aClass)
		{
			var t = Engine.FindType(aClass);
			if (t == null) { Debug.LogError("Instance of " + aClass + " couldn't be created because there is no script with that name."); return null; }
			return CreateInstance(t);
		}
		public static ScriptableObject CreateInstance(Type t)
		{
			var o = (ScriptableObject)Activator.CreateInstance(t, true);
			Engine.Call(o, "Awake");
			Engine.Call(o, "OnEnable");
			return o;
		}
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float mSeconds;
		public WaitForSeconds(float aSeconds) { mSeconds = aSeconds; }
	}
	public class AsyncOperation : YieldInstruction
	{
		/// <summary>
		/// Every AsyncOperation reports done only when no scene load is pending at all, rather than
		/// following its own operation as Unity's does.
		/// </summary>
		public bool isDone { get { return Engine.PendingScene == null; } }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour mOwner;
		internal string mName;
		internal bool mByName, Done;
		Stack<IEnumerator> mStack = new Stack<IEnumerator>();
		double mUntil = -1;
		object mWait;
		int mFrame;

		internal static string NameOf(IEnumerator e)
		{
			var n = e.GetType().Name;
			int a = n.IndexOf('<'), b = n.IndexOf('>');
			return a >= 0 && b > a ? n.Substring(a + 1, b - a - 1) : n;
		}

		internal Coroutine(MonoBehaviour aOwner, string aName, IEnumerator e)
		{
			mOwner = aOwner; mName = aName; mStack.Push(e);
			Engine.Coroutines.Add(this);
			Run();
		}

		internal void Step()
		{
			if (Done || mFrame == Time.frameCount) return;
			if (mOwner.mDead || !mOwner.gameObject.activeInHierarchy) { Done = true; return; }
			if (mUntil >= 0 && Time.sTime < mUntil - 1e-6) return;
			if (mWait is Coroutine c && !c.Done) return;
			if (mWait is AsyncOperation op && !op.isDone) return;
			Run();
		}

		void Run()
		{
			mFrame = Time.frameCount; mUntil = -1; mWait = null;
			while (mStack.Count > 0)
			{
				var top = mStack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Engine.LogException(e, mOwner.GetType().Name + "." + mName); Done = true; return; }
				if (Done) return;
				if (!moved) { mStack.Pop(); continue; }
				var y = top.Current;
				if (y is IEnumerator ie) { mStack.Push(ie); continue; }
				if (y is WaitForSeconds w) mUntil = Time.sTime + w.mSeconds;
				mWait = y;
				return;
			}
			Done = true;
		}
	}
}
