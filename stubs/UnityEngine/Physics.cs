// Stand-in for the engine (UnityEngine): plain physics with axis-aligned boxes (Rigidbody, colliders, triggers, Raycast). Plain replacement, not the engine itself.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32,
		FreezeRotationZ = 64, FreezeRotation = 112, FreezeAll = 126
	}
	public class PhysicMaterial : Object
	{
		public float dynamicFriction = 0.6f;
	}

	public class Rigidbody : Component
	{
		internal Vector3 mVel;
		internal bool mSleeping;
		public Vector3 velocity { get { return mVel; } set { mVel = value; mSleeping = false; } }
		public float mass = 1f, drag;
		public bool useGravity = true;
		bool mKinematic;
		public bool isKinematic { get { return mKinematic; } set { mKinematic = value; if (value) mVel = Vector3.zero; } }   // a kinematic body has no velocity
		public RigidbodyConstraints constraints;
		public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }
		public void AddForce(Vector3 f, ForceMode aMode)
		{
			if (isKinematic) return;
			float m = Mathf.Max(mass, 1e-4f), dt = Time.fixedDeltaTime;
			// The force changes velocity at once, so reading velocity right after AddForce already
			// shows it. In Unity, forces are gathered and applied at the next physics step.
			velocity += aMode == ForceMode.Force ? f * (dt / m) : aMode == ForceMode.Acceleration ? f * dt : aMode == ForceMode.Impulse ? f / m : f;
		}
		public void Sleep() { mSleeping = true; mVel = Vector3.zero; }
		public void WakeUp() { mSleeping = false; }
	}

	public class Collider : Component
	{
		bool mEnabled = true;
		public bool enabled { get { return mEnabled; } set { mEnabled = value; } }
		public bool isTrigger;
		public PhysicMaterial material, sharedMaterial;
		internal override bool Live { get { return mEnabled && base.Live; } }
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
		internal virtual Bounds LocalBox { get { return new Bounds(Vector3.zero, Vector3.one); } }
		public Bounds bounds { get { return WorldBox(transform, LocalBox); } }
		internal static Bounds WorldBox(Transform t, Bounds l)
		{
			var b = new Bounds(t.TransformPoint(l.center), Vector3.zero);
			for (int i = 0; i < 8; i++)
				b.Encapsulate(t.TransformPoint(l.center + Vector3.Scale(l.extents, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1))));
			return b;
		}
	}
	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		internal override Bounds LocalBox { get { return new Bounds(center, size); } }
	}
	public class SphereCollider : Collider
	{
		public Vector3 center; public float radius = 0.5f;
		internal override Bounds LocalBox { get { return new Bounds(center, Vector3.one * radius * 2); } }
	}
	public class CapsuleCollider : Collider
	{
		public Vector3 center; public float radius = 0.5f, height = 2f; public int direction = 1;
		internal override Bounds LocalBox
		{
			get { var s = Vector3.one * radius * 2; s[direction] = Mathf.Max(height, radius * 2); return new Bounds(center, s); }
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4;
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static bool[,] sIgnoreLayers = new bool[32, 32];
		static HashSet<(Collider, Collider)> sIgnorePairs = new HashSet<(Collider, Collider)>(), sTouching = new HashSet<(Collider, Collider)>();
		internal static void Reset() { sIgnoreLayers = new bool[32, 32]; sIgnorePairs.Clear(); sTouching.Clear(); gravity = new Vector3(0, -9.81f, 0); }

		public static void IgnoreLayerCollision(int a, int b, bool aIgnore = true) { sIgnoreLayers[a, b] = sIgnoreLayers[b, a] = aIgnore; }
		public static bool GetIgnoreLayerCollision(int a, int b) { return sIgnoreLayers[a, b]; }
		public static void IgnoreCollision(Collider a, Collider b, bool aIgnore = true) { if (aIgnore) sIgnorePairs.Add(Pair(a, b)); else sIgnorePairs.Remove(Pair(a, b)); }
		static (Collider, Collider) Pair(Collider a, Collider b) { return a.mId < b.mId ? (a, b) : (b, a); }
		static bool Collide(Collider a, Collider b) { return !sIgnoreLayers[a.gameObject.layer, b.gameObject.layer] && !sIgnorePairs.Contains(Pair(a, b)); }

		public static bool Raycast(Ray r, out RaycastHit hit, float aDistance = Mathf.Infinity, int aMask = DefaultRaycastLayers) { return Raycast(r, out hit, aDistance, aMask, null); }
		/// <summary>The nearest hit among the colliders that aTakes (null: all) accepts.</summary>
		internal static bool Raycast(Ray r, out RaycastHit hit, float aDistance, int aMask, Func<Collider, bool> aTakes)
		{
			hit = new RaycastHit(); bool any = false;
			foreach (var c in Engine.All.OfType<Collider>().ToArray())
				if (c.Live && (aMask & (1 << c.gameObject.layer)) != 0 && (aTakes == null || aTakes(c)) && Hit(c, r, aDistance, out var h) && (!any || h.distance < hit.distance)) { hit = h; any = true; }
			return any;
		}
		public static bool Raycast(Vector3 o, Vector3 d, out RaycastHit hit, float aDistance = Mathf.Infinity, int aMask = DefaultRaycastLayers) { return Raycast(new Ray(o, d), out hit, aDistance, aMask); }

		internal static bool Hit(Collider c, Ray r, float aMax, out RaycastHit hit)
		{
			hit = new RaycastHit();
			var b = c.bounds; Vector3 lo = b.min, hi = b.max;
			float t0 = 0, t1 = aMax; int axis = -1;
			for (int i = 0; i < 3; i++)
			{
				float o = r.origin[i], d = r.direction[i];
				if (Mathf.Abs(d) < 1e-8f) { if (o < lo[i] || o > hi[i]) return false; continue; }
				float a = (lo[i] - o) / d, e = (hi[i] - o) / d;
				if (a > e) { var s = a; a = e; e = s; }
				if (a > t0) { t0 = a; axis = i; }
				if (e < t1) t1 = e;
				if (t0 > t1) return false;
			}
			if (axis < 0) return false;   // starts inside
			hit = new RaycastHit { collider = c, distance = t0, point = r.GetPoint(t0) };
			return true;
		}

		const float Eps = 1e-4f;
		internal static void Step(float dt)
		{
			var cols = Engine.All.OfType<Collider>().Where(c => c.Live).ToList();
			var owner = cols.ToDictionary(c => c, c => c.attachedRigidbody);
			var box = cols.ToDictionary(c => c, c => c.bounds);
			foreach (var body in Engine.All.OfType<Rigidbody>().Where(r => r.Live).ToList())
			{
				if (body.isKinematic || body.mSleeping) continue;
				var v = body.mVel;
				if (body.useGravity) v += gravity * dt;
				if (body.drag > 0) v *= Mathf.Clamp01(1 - body.drag * dt);
				// Only the position freeze flags are read. Bodies never rotate in this stub, so
				// the rotation flags have no effect, while Unity simulates angular motion.
				for (int i = 0; i < 3; i++) if (((int)body.constraints & (2 << i)) != 0) v[i] = 0;
				var mine = cols.Where(c => owner[c] == body).ToList();
				var own = mine.Where(c => !c.isTrigger).ToList();
				var solids = cols.Where(c => !c.isTrigger && owner[c] != body).ToList();
				float ground = 0;   // friction with the solid it rests on (its downward move blocked)
				for (int i = 0; i < 3; i++)
				{
					float d = v[i] * dt, allowed = d;
					if (d == 0) continue;
					foreach (var o in own)
					{
						var ob = box[o];
						foreach (var s in solids)
						{
							if (!Collide(o, s)) continue;
							var sb = box[s];
							bool across = true;
							for (int j = 0; j < 3; j++) if (j != i && !(ob.min[j] < sb.max[j] - Eps && ob.max[j] > sb.min[j] + Eps)) across = false;
							if (!across) continue;
							if (d > 0) { float gap = sb.min[i] - ob.max[i]; if (gap >= -Eps && gap < allowed) allowed = Mathf.Max(gap, 0); }
							else { float gap = sb.max[i] - ob.min[i]; if (gap <= Eps && gap > allowed) { allowed = Mathf.Min(gap, 0); if (i == 1) ground = (Friction(o) + Friction(s)) / 2; } }
						}
					}
					if (allowed != d) v[i] = 0;
					var step = Vector3.zero; step[i] = allowed;
					body.transform.position += step;
					foreach (var c in mine) { var cb = box[c]; cb.center += step; box[c] = cb; }
				}
				float dv = ground * gravity.magnitude * dt;
				v.x = Mathf.MoveTowards(v.x, 0, dv);
				v.z = Mathf.MoveTowards(v.z, 0, dv);
				body.mVel = v;
			}
			// triggers
			var now = new HashSet<(Collider, Collider)>();
			foreach (var a in cols)
				if (owner[a] != null)
					foreach (var b in cols)
						if (a != b && (a.isTrigger || b.isTrigger) && owner[a] != owner[b] && Collide(a, b) && Overlap(box[a], box[b])) now.Add(Pair(a, b));
			// This stub sends only OnTriggerEnter and OnTriggerExit. Unlike Unity, it never sends
			// OnTriggerStay, and touching solids sends no OnCollisionEnter, OnCollisionStay or
			// OnCollisionExit.
			foreach (var p in now) if (!sTouching.Contains(p)) Tell(p, "OnTriggerEnter");
			foreach (var p in sTouching) if (!now.Contains(p) && p.Item1.Live && p.Item2.Live) Tell(p, "OnTriggerExit");
			sTouching = now;
		}
		static float Friction(Collider c) { var m = c.material ?? c.sharedMaterial; return m != null ? m.dynamicFriction : 0.6f; }
		static bool Overlap(Bounds a, Bounds b)
		{
			for (int j = 0; j < 3; j++) if (!(a.min[j] < b.max[j] && a.max[j] > b.min[j])) return false;
			return true;
		}
		static void Tell((Collider, Collider) p, string aMessage)
		{
			Tell(p.Item1, p.Item2, aMessage);
			Tell(p.Item2, p.Item1, aMessage);
		}
		static void Tell(Collider aTo, Collider aOther, string aMessage)
		{
			Engine.Send(aTo.gameObject, aMessage, aOther);
			var rb = aTo.attachedRigidbody;
			if (rb != null && rb.gameObject != aTo.gameObject) Engine.Send(rb.gameObject, aMessage, aOther);
		}
	}
}
