// Stand-in for the engine (UnityEngine): GameObject and Transform, the scene graph. Plain replacement, not the engine itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> mComponents = new List<Component>();
		internal Transform mTransform;
		internal bool mActive = true, mKeep;
		string mTag = "Untagged";
		public int layer;

		public GameObject(string aName, params Type[] aComponents)
		{
			mName = aName;
			mTransform = new Transform { mGameObject = this };
			mComponents.Add(mTransform);
			Engine.Objects.Add(this);
			foreach (var t in aComponents) AddComponent(t);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return mTransform; } }
		/// <summary>
		/// Any string is accepted as a tag in this stub, unlike Unity, which throws a
		/// UnityException when the tag is not defined.
		/// </summary>
		public string tag { get { return mTag; } set { mTag = value; } }
		public bool CompareTag(string t) { return mTag == t; }
		public bool activeSelf { get { return mActive; } }
		public bool activeInHierarchy { get { return mActive && !mDead && (mTransform.mParent == null || mTransform.mParent.gameObject.activeInHierarchy); } }
		public void SetActive(bool v)
		{
			if (mActive == v) return;
			bool was = activeInHierarchy;
			mActive = v;
			Activated(this, was);
		}

		// Awake/OnEnable or OnDisable for the part of the tree whose activeInHierarchy changed.
		internal static void Activated(GameObject aRoot, bool aWas)
		{
			bool now = aRoot.activeInHierarchy;
			if (now == aWas) return;
			foreach (var t in aRoot.transform.Walk())
			{
				var g = t.gameObject;
				if (g != aRoot && !g.mActive) continue;
				if (now) foreach (var c in g.mComponents.ToArray()) Wake(c);
				else
				{
					foreach (var c in g.mComponents.ToArray())
						if (c is MonoBehaviour mb && mb.enabled && mb.mAwake) Engine.Call(mb, "OnDisable");
					foreach (var co in Engine.Coroutines) if (co.mOwner.mGameObject == g) co.Done = true;
				}
			}
		}
		static void Wake(Component c)
		{
			if (c.mDead || !c.mGameObject.activeInHierarchy) return;
			if (!c.mAwake) { c.mAwake = true; c.EngineAwake(); if (c is MonoBehaviour) Engine.Call(c, "Awake"); }
			if (c is MonoBehaviour mb && mb.enabled && !mb.mDead && c.mGameObject.activeInHierarchy) Engine.Call(mb, "OnEnable");
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type t)
		{
			var c = (Component)Activator.CreateInstance(t, true);
			c.mGameObject = this;
			mComponents.Add(c);
			Engine.All.Add(c);
			Wake(c);
			return c;
		}

		public T GetComponent<T>() { foreach (var c in mComponents) if (c is T x) return x; return default(T); }
		public Component GetComponent(string t) { return mComponents.FirstOrDefault(c => c.GetType().Name == t); }
		public T[] GetComponents<T>() { return mComponents.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>(false).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool aInactive)
		{
			return transform.Walk().Where(t => aInactive || t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.mComponents.OfType<T>()).ToArray();
		}
		public T GetComponentInParent<T>()
		{
			// Parents are searched whether they are active or not in this stub, unlike Unity,
			// whose GetComponentInParent without an includeInactive argument returns components
			// only from active GameObjects.
			for (var t = transform; t != null; t = t.mParent) { var c = t.gameObject.GetComponent<T>(); if (c != null) return c; }
			return default(T);
		}

		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public static GameObject Find(string aName)
		{
			if (aName.Contains("/"))
			{
				var parts = aName.TrimStart('/').Split(new[] { '/' }, 2);
				foreach (var g in Engine.Objects)
					if (g.mName == parts[0] && g.activeInHierarchy && (!aName.StartsWith("/") || g.transform.mParent == null))
					{
						var t = g.transform.Find(parts[1]);
						if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
					}
				return null;
			}
			return Engine.Objects.FirstOrDefault(g => g.mName == aName && g.activeInHierarchy);
		}
		/// <summary>
		/// A tag that is not defined just gives null in this stub, unlike Unity, which throws a
		/// UnityException.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string t) { return Engine.Objects.FirstOrDefault(g => g.mTag == t && g.activeInHierarchy); }

		internal override void DestroyNow()
		{
			if (mDead) return;
			bool was = activeInHierarchy;
			foreach (var t in transform.Walk().ToList())
			{
				var g = t.gameObject;
				foreach (var c in g.mComponents.ToArray()) if (!(c is Transform)) c.DestroyNow();
				g.Kill();
			}
			if (mTransform.mParent != null) mTransform.mParent.mChildren.Remove(mTransform);
		}
		internal void Kill() { mDead = true; mTransform.mDead = true; Engine.Objects.Remove(this); }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform mParent;
		internal List<Transform> mChildren = new List<Transform>();
		internal Vector3 mPos;
		internal Quaternion mRot = Quaternion.identity;
		internal Vector3 mScale = Vector3.one;

		internal IEnumerable<Transform> Walk()
		{
			yield return this;
			foreach (var c in mChildren.ToArray()) foreach (var d in c.Walk()) yield return d;
		}
		public IEnumerator GetEnumerator() { return mChildren.ToList().GetEnumerator(); }

		public Vector3 localPosition { get { return mPos; } set { mPos = value; } }
		public Quaternion localRotation { get { return mRot; } set { mRot = value; } }
		public Vector3 localScale { get { return mScale; } set { mScale = value; } }
		public Vector3 localEulerAngles { get { return mRot.eulerAngles; } set { mRot = Quaternion.Euler(value); } }
		public Vector3 position
		{
			get { return mParent == null ? mPos : mParent.TransformPoint(mPos); }
			set { mPos = mParent == null ? value : mParent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return mParent == null ? mRot : mParent.rotation * mRot; }
			set { mRot = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return mParent == null ? mScale : Vector3.Scale(mParent.lossyScale, mScale); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }

		public Vector3 TransformPoint(Vector3 p)
		{
			var v = mPos + mRot * Vector3.Scale(mScale, p);
			return mParent == null ? v : mParent.TransformPoint(v);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			var q = Quaternion.Inverse(mRot) * ((mParent == null ? p : mParent.InverseTransformPoint(p)) - mPos);
			return new Vector3(Div(q.x, mScale.x), Div(q.y, mScale.y), Div(q.z, mScale.z));
		}
		static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

		public Transform parent { get { return mParent; } set { SetParent(value, true); } }
		public void SetParent(Transform p, bool aWorldStays)
		{
			if (p == mParent) return;
			bool was = gameObject.activeInHierarchy;
			Vector3 pos = position, scale = lossyScale; Quaternion rot = rotation;
			if (mParent != null) mParent.mChildren.Remove(this);
			mParent = p;
			if (p != null) p.mChildren.Add(this);
			if (aWorldStays)
			{
				position = pos; rotation = rot;
				var ps = p == null ? Vector3.one : p.lossyScale;
				mScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			GameObject.Activated(gameObject, was);
		}
		public Transform root { get { return mParent == null ? this : mParent.root; } }
		public int childCount { get { return mChildren.Count; } }
		public Transform GetChild(int i) { return mChildren[i]; }
		public Transform Find(string aPath)
		{
			var t = this;
			foreach (var part in aPath.Split('/'))
			{
				t = t.mChildren.FirstOrDefault(c => c.gameObject.mName == part);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string aPath) { return Find(aPath); }

		public void Translate(Vector3 v) { position += rotation * v; }
		public void Rotate(Vector3 aEuler) { mRot = mRot * Quaternion.Euler(aEuler); }
		public void Rotate(Vector3 aAxis, float aAngle) { mRot = mRot * Quaternion.AngleAxis(aAngle, aAxis); }
		public void LookAt(Transform t) { LookAt(t.position, Vector3.up); }
		public void LookAt(Vector3 p) { LookAt(p, Vector3.up); }
		public void LookAt(Vector3 p, Vector3 aUp) { var d = p - position; if (d.sqrMagnitude > 0) rotation = Quaternion.LookRotation(d, aUp); }
	}
}
