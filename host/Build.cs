// Helpers for the scene builders in host/Scenes. Objects are made inactive and woken together when the build
// ends (in the order made), so every inspector field is set before any Awake, as in a loaded scene.
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
	public static class Build
	{
		/// <summary>The UI layer: a UI camera sees only it, the main camera all but it.</summary>
		public const int UI = 5;

		static List<KeyValuePair<GameObject, bool>> sMade = new List<KeyValuePair<GameObject, bool>>();
		static List<KeyValuePair<Transform, Vector3>> sUIRoots = new List<KeyValuePair<Transform, Vector3>>();

		public static void Begin() { sMade.Clear(); sUIRoots.Clear(); }

		public static void End()
		{
			List<KeyValuePair<GameObject, bool>> made = new List<KeyValuePair<GameObject, bool>>(sMade);
			sMade.Clear();
			// The UI's children are UI too (each parent is a UI root, layered when made, or was made before its child).
			foreach (KeyValuePair<GameObject, bool> m in made)
				if (m.Key.transform.parent != null && m.Key.transform.parent.gameObject.layer == UI) m.Key.layer = UI;
			// Each UI root is placed and scaled once its children are laid out in pixels.
			foreach (KeyValuePair<Transform, Vector3> r in sUIRoots)
			{
				r.Key.position = r.Value;
				r.Key.localScale = Vector3.one * (10f / Screen.height);
			}
			// Children first (they sleep while their top object is inactive), so each tree wakes whole, as in a loaded scene.
			foreach (KeyValuePair<GameObject, bool> m in made)
				if (m.Value && m.Key.transform.parent != null) m.Key.SetActive(true);
			foreach (KeyValuePair<GameObject, bool> m in made)
				if (m.Value) m.Key.SetActive(true);
		}

		/// <summary>A new object under aParent (null: scene root); aActive false leaves it inactive after the build.</summary>
		public static GameObject Obj(string aName, GameObject aParent = null, bool aActive = true)
		{
			GameObject o = new GameObject(aName);
			o.SetActive(false);
			if (aParent != null) o.transform.parent = aParent.transform;
			sMade.Add(new KeyValuePair<GameObject, bool>(o, aActive));
			return o;
		}

		public static T Obj<T>(string aName, GameObject aParent = null, bool aActive = true) where T : Component
		{
			return Obj(aName, aParent, aActive).AddComponent<T>();
		}

		/// <summary>aThing at (aX, aY, aZ) in its parent.</summary>
		public static T At<T>(this T aThing, float aX, float aY, float aZ = 0) where T : Component
		{
			aThing.transform.localPosition = new Vector3(aX, aY, aZ);
			return aThing;
		}

		/// <summary>A UI root at aAt, as the UI plug-in lays one out: on the UI layer, scaled so that a unit in it is a pixel
		/// of the screen (1024 x 768, centred on it), seen by its own camera ("UICamera": orthographic, over the other cameras).</summary>
		public static GameObject UIRoot(string aName, Vector3 aAt = default)
		{
			GameObject root = Obj(aName);
			root.layer = UI;
			sUIRoots.Add(new KeyValuePair<Transform, Vector3>(root.transform, aAt));
			Camera cam = Obj<Camera>("UICamera", root).At(0, 0, -1000);
			cam.orthographic = true;
			cam.cullingMask = 1 << UI;
			cam.depth = 1;
			return root;
		}

		/// <summary>A box collider on aObj over the screen of a UI root from aBottom (pixels from its centre; the bottom edge
		/// by default) to the top, in front of the rest, that stops the touches meant for what lies behind it.</summary>
		public static BoxCollider Blocker(GameObject aObj, float aBottom = float.NegativeInfinity)
		{
			float top = Screen.height / 2, bottom = Mathf.Max(aBottom, -top);
			BoxCollider b = Get<BoxCollider>(aObj);
			b.size = new Vector3(Screen.width, top - bottom, 1);
			b.center = new Vector3(0, (top + bottom) / 2, 0);
			b.transform.localPosition = new Vector3(0, 0, -100);
			return b;
		}

		public static T Get<T>(GameObject aObj) where T : Component
		{
			T c = aObj.GetComponent<T>();
			return c != null ? c : aObj.AddComponent<T>();
		}

		/// <summary>A UI button (sprite, box collider 100 pixels square, UIButton) whose onClick runs aOnClick in order, as wired
		/// in the inspector.</summary>
		public static UIButton Button(string aName, GameObject aParent, params EventDelegate.Callback[] aOnClick)
		{
			GameObject o = Obj(aName, aParent);
			o.AddComponent<UISprite>();
			o.AddComponent<BoxCollider>().size = new Vector3(100, 100, 1);
			UIButton b = o.AddComponent<UIButton>();
			foreach (EventDelegate.Callback c in aOnClick) b.onClick.Add(new EventDelegate(c));
			return b;
		}

		/// <summary>A clip on the object's Animation (added if missing), with an animation event at its end when aEndEvent is given.</summary>
		public static Animation Clip(GameObject aObj, string aClip, float aLength, string aEndEvent = null)
		{
			Animation a = Get<Animation>(aObj);
			a.AddClip(aClip, aLength);
			if (aEndEvent != null) a.AddEvent(aClip, aLength, aEndEvent);
			return a;
		}

		/// <summary>A state on the object's Animator (added if missing), with an animation event at its end when aEndEvent is
		/// given; aTrigger, when given, starts it.</summary>
		public static Animator State(GameObject aObj, string aState, float aLength, string aEndEvent = null, string aTrigger = null)
		{
			Animator a = Get<Animator>(aObj);
			a.AddState(aState, aLength);
			if (aEndEvent != null) a.AddEvent(aState, aLength, aEndEvent);
			if (aTrigger != null) a.AddTrigger(aTrigger, aState);
			return a;
		}

		public static AudioSource Audio(GameObject aObj, string aClip = null, float aLength = 1f)
		{
			AudioSource s = aObj.AddComponent<AudioSource>();
			if (aClip != null) s.clip = new AudioClip(aClip, aLength);
			return s;
		}

		/// <summary>The background music (PawPatrol_Music "Music" under aParent) looping aClip.</summary>
		public static PawPatrol_Music Music(GameObject aParent, string aClip)
		{
			PawPatrol_Music music = Obj<PawPatrol_Music>("Music", aParent);
			music.mBackgroundMusicSource = Audio(music.gameObject, aClip, 60);
			music.mBackgroundMusicSource.loop = true;
			return music;
		}

		/// <summary>The pause panel "HudPauseContainer" (PAUSE_PANEL, its Resume and Missions buttons hidden until shown, its own
		/// voice player).</summary>
		public static PawPatrol_HudPauseContainer PauseContainer()
		{
			PawPatrol_HudPauseContainer pause = Obj<PawPatrol_HudPauseContainer>("HudPauseContainer");
			pause.gameObject.AddComponent<UIPanel>().enabled = false;
			Obj("PAUSE_PANEL", pause.gameObject);
			pause.resumeButton = Button("ResumeButton", pause.gameObject).At(-150, 0);
			pause.missionsButton = Button("MissionsButton", pause.gameObject).At(150, 0);
			foreach (UIButton b in new[] { pause.resumeButton, pause.missionsButton })
			{
				b.enabled = false;
				b.GetComponent<BoxCollider>().enabled = false;
			}
			pause.mSoundFXPlayer = SoundFX(pause.gameObject);
			return pause;
		}

		/// <summary>A particle system that waits for the scripts to play it.</summary>
		public static ParticleSystem Particles(string aName, GameObject aParent)
		{
			ParticleSystem s = Obj<ParticleSystem>(aName, aParent);
			s.playOnAwake = false;
			return s;
		}

		/// <summary>A label child whose text TextLocalizer sets from aKey.</summary>
		public static UILabel Label(string aName, GameObject aParent, LocalizableText aKey)
		{
			UILabel l = Obj<UILabel>(aName, aParent);
			l.gameObject.AddComponent<TextLocalizer>().mText = aKey;
			return l;
		}

		public static Camera MainCamera(Vector3 aPosition)
		{
			GameObject o = Obj("Main Camera");
			o.tag = "MainCamera";
			o.transform.position = aPosition;
			Camera cam = o.AddComponent<Camera>();
			cam.cullingMask = ~(1 << UI);
			return cam;
		}

		/// <summary>The voice player: PawPatrol_SoundFXPlayer with its AudioSource.</summary>
		public static PawPatrol_SoundFXPlayer SoundFX(GameObject aParent = null)
		{
			GameObject o = Obj("SoundFXPlayer", aParent);
			PawPatrol_SoundFXPlayer p = o.AddComponent<PawPatrol_SoundFXPlayer>();
			p.mAudioSource = Audio(o);
			return p;
		}

		/// <summary>The screen wipe, object "Transition": its camera, renderer, EMTransition and PawPatrol_Transition.</summary>
		public static PawPatrol_Transition Transition(GameObject aParent = null)
		{
			GameObject o = Obj("Transition", aParent);
			PawPatrol_Transition t = o.AddComponent<PawPatrol_Transition>();
			t.mCamera = o.AddComponent<Camera>();
			t.mCamera.enabled = false;
			o.AddComponent<MeshRenderer>();
			t.mTransitionOutTexture = new Texture();
			t.mTransition = o.AddComponent<EMTransition>();
			return t;
		}
	}
}
