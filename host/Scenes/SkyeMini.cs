// Scene Skye_mini_activity_2: Skye's helicopter with its claw, the log/boulder pile (tap to hook a piece), the two signs
// (left: logs, right: boulders) with the spots the helicopter flies to, and the shared mini-game parts.
using UnityEngine;
using static Host.Build;

namespace Host
{
	[Scene("Skye_mini_activity_2")]
	public static class SkyeMiniBuilder
	{
		public static void Build()
		{
			GameObject root = MiniCommon.Shared(new Vector3(0, 4, -12));
			SkyeMini_Controller game = Obj<SkyeMini_Controller>("SkyeMini");
			game.mSoundFXPlayer = SoundFX(game.gameObject);
			game.mCompleteParticles = Particles("CompleteParticles", game.gameObject);
			game.mLevelCompleteMusic = new AudioClip("level_complete_music", 3f);
			game.mLeftSign = Sign("LeftSign", -8f, false);
			game.mRightSign = Sign("RightSign", 4f, true);

			SkyeMiniHelicopter copter = Obj<SkyeMiniHelicopter>("Helicopter");
			copter.transform.position = new Vector3(6, 5, 0);
			copter.gameObject.AddComponent<Rigidbody>().isKinematic = true;
			copter.gameObject.AddComponent<BoxCollider>();
			copter.mClawLocation = Obj("Claw", copter.gameObject);
			copter.mClawLocation.transform.localPosition = new Vector3(0, -2, 0);
			// The camera keeps 4 above and 3 right of its mark, 12 units before the pile (a mark on the helicopter would swing
			// round with it as it turns); its height range 0..1 maps onto 0..0, the mark's own height.
			SkyeMini_Camera camera = root.transform.Find("Main Camera").gameObject.AddComponent<SkyeMini_Camera>();
			camera.mTracking = Obj("CameraTarget").transform.At(-3, 0, -12);
			camera.mPlayerMaxY = 1;
			foreach (string c in new[] { "Idle", "Lower_Hook", "Raise_Hook", "Carry_Idle", "Drop" })
			{
				copter.mAnimation = Clip(copter.gameObject, c, 1f);
				Clip(copter.gameObject, c + "_2", 1f);
			}

			GameObject pile = Obj("DebrisPile");
			pile.transform.position = new Vector3(-2, 0, 0);
			pile.AddComponent<BoxCollider>().isTrigger = true;
			pile.AddComponent<SkyeMini_PileClickable>().mSkyeMiniController = game;
			foreach (bool boulder in new[] { false, true, false })
			{
				SkyeMini_Debris d = Obj<SkyeMini_Debris>(boulder ? "Boulder" : "Log", pile);
				d.mIsBoulder = boulder;
				d.mRigidBody = d.gameObject.AddComponent<Rigidbody>();
				d.mCollider = d.gameObject.AddComponent<BoxCollider>();
			}
		}

		static SkyeMini_Sign Sign(string aName, float aX, bool aBoulder)
		{
			SkyeMini_Sign s = Obj<SkyeMini_Sign>(aName);
			s.transform.position = new Vector3(aX, 0, 0);
			s.gameObject.AddComponent<BoxCollider>();
			s.mIsBoulder = aBoulder;
			s.mTarget = Obj("Drop", s.gameObject);
			s.mTarget.transform.localPosition = new Vector3(0, 5, 0);
			return s;
		}
	}
}
