// What every runner level shares (Train, Mountain, pier, Downtown): the scene frame the gameplay controller finds
// (World with the level class, controller, StartPosition, Root with camera, music, sound player, ground, backdrop and
// depth trigger, Transition, Hud, PupPad, HudTutorial, HudPauseContainer), the lead-pup and common prefabs, and makers
// for the pieces placed under Root along the run (x grows to the right, the ground's top at y 0, the lane at z 0).
using UnityEngine;
using static Host.Build;

namespace Host
{
	public static class LevelCommon
	{
		/// <summary>The Root of the level being built: level content (pieces) goes under it.</summary>
		public static GameObject Root;
		/// <summary>The gameplay controller of the level being built (its depth targets, mShuffleLevel).</summary>
		public static PawPatrol_GameplayController Controller;

		/// <summary>
		/// The frame of a runner level of class T whose ground runs from x -10 to aLength; aLeadPups are the lead-pup prefab
		/// paths the level's BuildLeadPup may load (each registered once as a LeadPup prefab).
		/// </summary>
		public static T Scene<T>(float aLength, params string[] aLeadPups) where T : Level
		{
			foreach (string p in aLeadPups) LeadPup(p);
			if (!Engine.Prefabs.ContainsKey("prefabs/powerup/Bone_prefab"))
			{
				BonePlanes(Prefab("prefabs/powerup/Bone_prefab").AddComponent<Collectable_Bone>());
				Prefab("prefabs/particle/RunningDustPrefab").AddComponent<ParticleSystem>();
				foreach (string p in new[] { "ExplosionParticle", "CFXM_Splash", "PupSelectedBurst" }) Prefab("prefabs/particle/" + p);
			}

			T level = Obj<T>("World");
			level.mPauseAudioClipsLocalized = new[] { "/Ryder/pause_line" };
			Controller = Obj<PawPatrol_GameplayController>("GameplayController");
			Controller.mLevel = level;
			Obj("StartPosition").transform.position = new Vector3(0, 1, 0);

			Root = Obj("Root");
			Camera cam = MainCamera(new Vector3(0, 2, -10));
			cam.transform.parent = Root.transform;
			cam.gameObject.AddComponent<PawPatrolCamera>();
			cam.eventMask = 1 << PawPatrol_Layers.CLICKABLES_LAYER;   // touches reach the clickables (characters, backdrop), not the triggers
			Music(Root, "level_music");
			PawPatrol_SoundFXPlayer sfx = SoundFX(Root);
			Box(Obj("Ground", Root), new Vector3(aLength / 2 - 5, -0.5f, 0), new Vector3(aLength + 10, 1, 10)).gameObject.layer = PawPatrol_Layers.GROUND_LAYER;
			Trigger<DepthTrigger>("DepthTrigger", new Vector3(aLength / 2 - 5, -3, 0), new Vector3(aLength + 10, 1, 10));
			Box(Obj<PawPatrol_Backdrop>("Backdrop", Root).gameObject, new Vector3(aLength / 2, 10, 20), new Vector3(aLength + 40, 40, 1));

			Transition();
			GameObject hud = Hud();
			PawPatrol_PupPad pad = Obj<PawPatrol_PupPad>("PupPad");
			pad.mPupPadViewCamera = Obj<Camera>("PupPadCamera", pad.gameObject);
			pad.mRyder = Obj<Animator>("Ryder", pad.gameObject);
			Audio(pad.mRyder.gameObject);
			pad.mSoundFXPlayer = sfx;
			GameObject tutorial = HudTutorial();
			PawPatrol_HudPauseContainer pause = PauseContainer();
			// The interface (buttons with colliders) stays out of the pup's way, on its own camera.
			GameObject ui = UIRoot("UI Root", new Vector3(0, -100, 0));
			foreach (GameObject o in new[] { hud, pad.gameObject, tutorial, pause.gameObject }) o.transform.SetParent(ui.transform, false);
			return level;
		}

		/// <summary>Registers the lead pup at aPath once: tagged Player on the character layer, Rigidbody, solid collider with its
		/// bottom at the origin, feet, a mesh with the Animation of every state's clip, speed table, speed particles, head.</summary>
		public static LeadPup LeadPup(string aPath)
		{
			if (Engine.Prefabs.ContainsKey(aPath)) return Engine.Prefabs[aPath].GetComponent<LeadPup>();
			GameObject o = Prefab(aPath);
			o.tag = "Player";
			o.layer = PawPatrol_Layers.CHARACTER_LAYER;
			o.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ;
			o.AddComponent<CapsuleCollider>().center = new Vector3(0, 0.5f, 0);
			o.GetComponent<CapsuleCollider>().height = 1;
			LeadPup pup = o.AddComponent<LeadPup>();
			pup.mAnimationSpeeds = o.AddComponent<LeadPup_AnimationSpeeds>();
			pup.mFeet = Obj<LeadPup_Feet>("Feet", o);
			pup.mFeet.mLeadPup = pup;
			pup.mMesh = Obj("Mesh", o);
			// Clip lengths in seconds; the looping ones are the states that hold (idle, run, glide).
			string[] clips = { "Idle", "Run", "Glide_Up", "Jump", "Double_Jump", "Land", "Slide_To_Stop", "StepBack", "Slide", "Shake" };
			float[] lengths = { 2, 0.6f, 0.8f, 0.3f, 0.8f, 0.2f, 0.5f, 0.5f, 1, 1.6f };
			for (int i = 0; i < clips.Length; i++)
				pup.mPuppetAnimatable = Clip(pup.mMesh, clips[i], lengths[i]);
			for (int i = 0; i < 3; i++) pup.mPuppetAnimatable[clips[i]].wrapMode = WrapMode.Loop;
			pup.mSpeedParticles = Obj<ParticleSystem>("SpeedParticles", o);
			pup.mHeadLocation = Obj("Head", o);
			pup.mHeadLocation.transform.localPosition = new Vector3(0, 1, 0);
			return pup;
		}

		/// <summary>An inactive template registered for Resources.Load at aPath (named after its last part).</summary>
		public static GameObject Prefab(string aPath)
		{
			GameObject o = Obj(aPath.Substring(aPath.LastIndexOf('/') + 1), null, false);
			Engine.Prefabs[aPath] = o;
			return o;
		}

		public static BoxCollider Box(GameObject aObj, Vector3 aPos, Vector3 aSize, bool aTrigger = false)
		{
			aObj.transform.position = aPos;
			BoxCollider b = aObj.AddComponent<BoxCollider>();
			b.size = aSize;
			b.isTrigger = aTrigger;
			return b;
		}

		/// <summary>A T under Root (or aParent) with a trigger box of aSize at aPos.</summary>
		public static T Trigger<T>(string aName, Vector3 aPos, Vector3 aSize, GameObject aParent = null) where T : Component
		{
			T t = Obj<T>(aName, aParent ?? Root);
			Box(t.gameObject, aPos, aSize, true);
			return t;
		}

		/// <summary>A trigger as tall as a jump, standing on the ground at x.</summary>
		public static T Gate<T>(string aName, float aX, GameObject aParent = null) where T : Component
		{
			return Trigger<T>(aName, new Vector3(aX, 2, 0), new Vector3(0.5f, 4, 4), aParent);
		}

		public static Collectable_Bone Bone(string aName, Vector3 aPos, GameObject aParent = null)
		{
			Collectable_Bone b = Trigger<Collectable_Bone>(aName, aPos, new Vector3(0.5f, 0.5f, 1), aParent);
			BonePlanes(b);
			return b;
		}

		static void BonePlanes(Collectable_Bone aBone)
		{
			aBone.plane_1 = Obj("plane_1", aBone.gameObject);
			aBone.plane_2 = Obj("plane_2", aBone.gameObject);
			aBone.mMesh = Obj("Mesh", aBone.gameObject);
		}

		/// <summary>The mega bone at x; passing its decay trigger untouched fades it. The trigger is 6 m on: the +5 count
		/// (40 frames after the pickup) stops once the pup reaches it.</summary>
		public static Collectable_MegaBone MegaBone(string aName, float aX)
		{
			Collectable_MegaBone m = Trigger<Collectable_MegaBone>(aName, new Vector3(aX, 0.5f, 0), new Vector3(1, 1, 1));
			BonePlanes(m);
			m.mBone = m.mMesh;
			m.mParticle = Obj<ParticleSystem>("Glow", m.gameObject);
			m.mCollectionParticle = Obj<ParticleSystem>("Burst", m.gameObject);
			m.mDecayTrigger = Gate<SimpleTrigger>(aName + "Decay", aX + 6);
			return m;
		}

		public static Collectable_SpeedBuff SpeedBoost(string aName, float aX)
		{
			Collectable_SpeedBuff s = Trigger<Collectable_SpeedBuff>(aName, new Vector3(aX, 0.5f, 0), new Vector3(1, 1, 1));
			s.mIdleEffect = Obj<ParticleSystem>("Idle", s.gameObject);
			s.mCollectionEffect = Obj<ParticleSystem>("Collect", s.gameObject);
			return s;
		}

		/// <summary>A solid obstacle wall standing on the ground at x.</summary>
		public static Obstacle Wall(string aName, float aX, float aHeight)
		{
			Obstacle w = Obj<Obstacle>(aName, Root);
			Box(w.gameObject, new Vector3(aX, aHeight / 2, 0), new Vector3(0.5f, aHeight, 4));
			return w;
		}

		/// <summary>An impasse T with its notify, missed and passed triggers at those x, and a hot spot above the missed one.</summary>
		public static T Impasse<T>(string aName, float aNotify, float aMissed, float aPassed) where T : PawPatrol_Impasse
		{
			T i = Obj<T>(aName, Root);
			i.notifyTrigger = Gate<ImpasseTrigger>(aName + "Notify", aNotify, i.gameObject);
			i.missedTrigger = Gate<ImpasseTrigger>(aName + "Missed", aMissed, i.gameObject);
			i.passedTrigger = Gate<ImpasseTrigger>(aName + "Passed", aPassed, i.gameObject);
			Box(Obj<PawPatrol_ImpasseHotSpot>(aName + "HotSpot", i.gameObject).gameObject, new Vector3(aMissed, 3, 2), new Vector3(3, 3, 1)).GetComponent<PawPatrol_ImpasseHotSpot>().mImpasse = i;
			return i;
		}

		/// <summary>An Animation on a new child of aParent with the named clips (1 s each).</summary>
		public static Animation Anim(string aName, GameObject aParent, params string[] aClips)
		{
			Animation a = Obj<Animation>(aName, aParent);
			foreach (string c in aClips) a.AddClip(c, 1);
			return a;
		}

		/// <summary>A tappable character T at aPos in the background, given up once the pup passes aDisableX.</summary>
		public static T Character<T>(string aName, Vector3 aPos, PawPatrol_Achievement aAchievement, float aDisableX) where T : PawPatrol_ClickableAchievement
		{
			T c = Obj<T>(aName, Root);
			Box(c.gameObject, aPos, new Vector3(2, 2, 1));
			c.mAchievement = aAchievement;
			c.mAwarded = Obj<ParticleSystem>("Awarded", c.gameObject);
			c.disableTrigger = Gate<SimpleTrigger>(aName + "Disable", aDisableX);
			return c;
		}

		public static LevelCompleteTrigger Finish(float aX)
		{
			return Gate<LevelCompleteTrigger>("LevelComplete", aX);
		}

		static GameObject Hud()
		{
			PawPatrol_Hud hud = Obj<PawPatrol_Hud>("Hud");
			hud.mPausePlayButton = Button("PauseButton", hud.gameObject).At(-430, 320);
			hud.mPlayIcon = Obj<UISprite>("PlayIcon", hud.gameObject);
			hud.mPauseIcon = Obj<UISprite>("PauseIcon", hud.gameObject);
			hud.mBonesCollectedLabel = Obj<UILabel>("BonesLabel", hud.gameObject);
			hud.mSupportButton = Button("SupportButton", hud.gameObject).At(430, -300);
			GameObject b = hud.mSupportButton.gameObject;
			PawPatrol_SupportButton s = hud.mSupportButtonScript = b.AddComponent<PawPatrol_SupportButton>();
			s.mSupportButton = hud.mSupportButton;
			s.mWidget = b.GetComponent<UISprite>();
			s.mTweenIn = Tween<TweenAlpha>(b, s.ButtonShowComplete);
			s.mPulseAlpha = Tween<TweenAlpha>(Obj("Pulse", b), s.PulseComplete);
			s.mPulseScale = Tween<TweenScale>(s.mPulseAlpha.gameObject, null);
			s.mChaseBadge = Obj<UISprite>("ChaseBadge", b);
			s.mMarshallBadge = Obj<UISprite>("MarshallBadge", b);
			s.mSkyeBadge = Obj<UISprite>("SkyeBadge", b);
			s.mRubbleBadge = Obj<UISprite>("RubbleBadge", b);
			s.mRockyBadge = Obj<UISprite>("RockyBadge", b);
			s.mZumaBadge = Obj<UISprite>("ZumaBadge", b);
			s.mEverestBadge = Obj<UISprite>("EverestBadge", b);
			return hud.gameObject;
		}

		static GameObject HudTutorial()
		{
			PawPatrol_HudTutorial t = Obj<PawPatrol_HudTutorial>("HudTutorial");
			t.mSkipButton = Button("SkipButton", t.gameObject).At(430, 320);
			t.mSupportBadge = Button("SupportBadge", t.gameObject).At(0, -200);
			t.mCheckMark = Obj<UISprite>("CheckMark", t.gameObject);
			Tween<TweenAlpha>(t.mCheckMark.gameObject, null);
			t.mStepIcons = new UISprite[3];
			for (int i = 0; i < 3; i++)
			{
				t.mStepIcons[i] = Obj<UISprite>("StepIcon" + i, t.gameObject);
				Tween<TweenAlpha>(t.mStepIcons[i].gameObject, null);
			}
			return t.gameObject;
		}

		/// <summary>A tween that waits to be played (NGUI plays an enabled one at start), aFinished wired as in the inspector.</summary>
		static T Tween<T>(GameObject aObj, EventDelegate.Callback aFinished) where T : UITweener
		{
			T t = aObj.AddComponent<T>();
			t.enabled = false;
			t.duration = 0.5f;
			if (aFinished != null) t.onFinished.Add(new EventDelegate(aFinished));
			return t;
		}
	}
}
