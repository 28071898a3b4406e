// Shared parts of the mini-game scenes: "Root" (music, main camera), "World" (Level: one pause voice clip), "Transition",
// "HudPauseContainer" (hidden pause panel with its own voice player), "Hud" (pause button), and a character builder.
using UnityEngine;
using static Host.Build;

namespace Host
{
	public static class MiniCommon
	{
		/// <summary>The scene's "UI Root", made by Shared.</summary>
		public static GameObject SharedUI;

		/// <summary>The shared objects; returns "Root", holding PawPatrol_Music ("Music") and the main camera ("Main Camera", at
		/// aCamera, looking along +z). The pause panel and "Hud" lie in "UI Root". aHud false leaves out "Hud".</summary>
		public static GameObject Shared(Vector3 aCamera, bool aHud = true)
		{
			GameObject root = Obj("Root");
			Music(root, "music");
			MainCamera(aCamera).transform.parent = root.transform;
			Obj<Level>("World").mPauseAudioClipsLocalized = new[] { "/Ryder/ryder_paused" };
			Transition().mTransition.duration = 0.5f;

			// The UI sits far from the world, so its colliders meet nothing there.
			GameObject ui = SharedUI = UIRoot("UI Root", new Vector3(0, 1000, 0));
			PauseContainer().transform.SetParent(ui.transform, false);

			if (aHud)
			{
				PawPatrol_Hud hud = Obj<PawPatrol_Hud>("Hud", ui);
				hud.mPausePlayButton = Button("PauseButton", hud.gameObject).At(-430, 320);
				hud.mPlayIcon = Obj<UISprite>("PlayIcon", hud.gameObject);
				hud.mPauseIcon = Obj<UISprite>("PauseIcon", hud.gameObject);
			}
			return root;
		}

		/// <summary>A character on the character layer at aPos: LeadPup with mesh, feet, animation speeds and (stopped) speed
		/// particles, a rigidbody, a unit box collider, and an Animation on the mesh with aClips (1 s each).</summary>
		public static LeadPup Pup(string aName, Vector3 aPos, params string[] aClips)
		{
			GameObject o = Obj(aName);
			o.layer = PawPatrol_Layers.CHARACTER_LAYER;
			o.transform.position = aPos;
			o.AddComponent<Rigidbody>();
			o.AddComponent<BoxCollider>();
			LeadPup p = o.AddComponent<LeadPup>();
			p.mMesh = Obj("Mesh", o);
			foreach (string c in aClips) p.mPuppetAnimatable = Clip(p.mMesh, c, 1f);
			p.mFeet = Obj<LeadPup_Feet>("Feet", o);
			p.mFeet.mLeadPup = p;
			p.mAnimationSpeeds = o.AddComponent<LeadPup_AnimationSpeeds>();
			p.mSpeedParticles = Particles("SpeedParticles", o);
			return p;
		}

		/// <summary>A new object at (aX, aY, aZ).</summary>
		public static GameObject Place(string aName, GameObject aParent, float aX, float aY, float aZ)
		{
			GameObject o = Obj(aName, aParent);
			o.transform.position = new Vector3(aX, aY, aZ);
			return o;
		}

		/// <summary>"Ground": a wide box on the ground layer whose top is y = 0.</summary>
		public static void Ground()
		{
			GameObject g = Place("Ground", null, 0, -0.5f, 0);
			g.layer = PawPatrol_Layers.GROUND_LAYER;
			g.AddComponent<BoxCollider>().size = new Vector3(200, 1, 40);
		}
	}
}
