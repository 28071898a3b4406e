// Scene Rubble_mini_activity: Rubble's bulldozer (tap to pick from the pile), the snowball/boulder pile, the two signs
// (left: snowballs, right: boulders) and the shared mini-game parts.
using UnityEngine;
using static Host.Build;

namespace Host
{
	[Scene("Rubble_mini_activity")]
	public static class RubbleMiniBuilder
	{
		public static void Build()
		{
			GameObject root = MiniCommon.Shared(new Vector3(0, 4, -12));
			RubbleMini_Controller game = Obj<RubbleMini_Controller>("RubbleMini");
			game.mSoundFXPlayer = SoundFX(game.gameObject);
			game.mCompleteParticles = Particles("CompleteParticles", game.gameObject);
			game.mLevelCompleteMusic = new AudioClip("level_complete_music", 3f);
			game.mLeftSign = Sign("LeftSign", -8f, false);
			game.mRightSign = Sign("RightSign", 4f, true);

			RubbleMiniBulldozer dozer = Obj<RubbleMiniBulldozer>("Bulldozer");
			dozer.transform.position = new Vector3(6, 0, 0);
			dozer.gameObject.AddComponent<BoxCollider>();
			dozer.gameObject.AddComponent<RubbleMini_BulldozerClickable>().mBulldozer = dozer;
			dozer.mBucketLocation = Obj("Bucket", dozer.gameObject);
			// The camera keeps 4 above and 3 right of its mark, 12 units before the pile (a mark on the bulldozer would swing
			// round with it as it turns); its height range 0..1 maps onto 0..0, the mark's own height.
			RubbleMini_Camera camera = root.transform.Find("Main Camera").gameObject.AddComponent<RubbleMini_Camera>();
			camera.mTracking = Obj("CameraTarget").transform.At(-3, 0, -12);
			camera.mPlayerMaxY = 1;
			foreach (string c in new[] { "Idle", "Raise_Front", "Lower_Front" })
			{
				dozer.mAnimation = Clip(dozer.gameObject, c, 1f);
				Clip(dozer.gameObject, c + "_2", 1f);
			}

			GameObject pile = Obj("SnowPile");
			pile.transform.position = new Vector3(-2, 0, 2);
			foreach (bool boulder in new[] { false, true, false })
			{
				RubbleMini_Snowball s = Obj<RubbleMini_Snowball>(boulder ? "Boulder" : "Snowball", pile);
				s.mIsBoulder = boulder;
				s.mRigidBody = s.gameObject.AddComponent<Rigidbody>();
				s.mCollider = s.gameObject.AddComponent<SphereCollider>();
			}
		}

		static RubbleMini_Sign Sign(string aName, float aX, bool aBoulder)
		{
			RubbleMini_Sign s = Obj<RubbleMini_Sign>(aName);
			s.transform.position = new Vector3(aX, 0, 0);
			s.gameObject.AddComponent<BoxCollider>();
			s.mIsBoulder = aBoulder;
			return s;
		}
	}
}
