// Scene Chase_mini_activity: Chase follows the apple clues to the tree Cali hides in, two segments of three trees on a
// ground plane; Cali falls from the right tree and runs on; at the end she runs to the clothespin spot.
using UnityEngine;
using static Host.Build;
using static Host.MiniCommon;

namespace Host
{
	[Scene("Chase_mini_activity")]
	public static class ChaseMiniBuilder
	{
		// Per segment, per tree: name and clue clips (the first says the count, "chase_mini_N").
		static readonly string[][][] Trees =
		{
			new[] { new[] { "Tree3Red", "chase_mini_3", "chase_mini_redapples" },
				new[] { "Tree2Red1Green", "chase_mini_2", "chase_mini_redapples", "chase_mini_and", "chase_mini_1", "chase_mini_greenapples" },
				new[] { "Tree5Green", "chase_mini_5", "chase_mini_greenapples" } },
			new[] { new[] { "Tree4Red", "chase_mini_4", "chase_mini_redapples" },
				new[] { "Tree1Red4Green", "chase_mini_1", "chase_mini_redapples", "chase_mini_and", "chase_mini_4", "chase_mini_greenapples" },
				new[] { "Tree6Green", "chase_mini_6", "chase_mini_greenapples" } },
		};

		public static void Build()
		{
			GameObject root = Shared(new Vector3(0, 3, -12));
			root.transform.Find("Main Camera").gameObject.AddComponent<ChaseMini_Camera>();
			Ground();
			ChaseMini_Controller c = Obj<ChaseMini_Controller>("ChaseMini_Controller");
			c.mSoundFXPlayer = SoundFX(root);
			// The blocker (on while paused) stands before all the trees, between them and the camera.
			c.mTreeBlocker = Place("TreeBlocker", null, 10, 1.5f, -3).AddComponent<BoxCollider>();
			c.mTreeBlocker.size = new Vector3(40, 10, 0.1f);
			c.mLevelCompleteMusic = new AudioClip("level_complete_music", 3f);
			c.mCaliClothespinLocation = Place("ClothespinLocation", null, 21, 0.5f, -1);
			c.mFallingLeavesPrefab = Obj("FallingLeaves", null, false);
			c.mCompleteParticles = Particles("CompleteParticles", root);

			Drag(Pup("LeadPup", new Vector3(-4, 0.5f, 0), "Idle", "Run", "Slide_To_Stop", "Sniff", "Sneeze", "Sneeze_Stop", "Activate_Switch"));
			LeadPup cali = Drag(Pup("Cali", new Vector3(-3, 0.5f, 0), "Idle", "Run", "Glide_Up", "Land", "Clothespin"));
			c.mClothespin = Obj("Clothespin", cali.mMesh);

			c.mLevelSegments = new ChaseMini_LevelSegment[Trees.Length];
			for (int s = 0; s < Trees.Length; s++)
			{
				float x = s * 12;
				ChaseMini_LevelSegment seg = c.mLevelSegments[s] = Obj<ChaseMini_LevelSegment>("Segment" + s);
				seg.mStartLocation = Place("StartLocation", seg.gameObject, x, 0.5f, 0);
				seg.mLeavingWayPoint = Place("LeavingWayPoint", seg.gameObject, x - 2, 0.5f, 0);
				seg.mCameraPosition = Place("CameraPosition", seg.gameObject, x + 5, 3, -12);
				for (int t = 0; t < 3; t++)
				{
					string[] d = Trees[s][t];
					ChaseMini_Tree tree = Place(d[0], seg.gameObject, x + 3 + 2 * t, 0.5f, 1).AddComponent<ChaseMini_Tree>();
					tree.gameObject.AddComponent<BoxCollider>().size = new Vector3(1, 3, 1);
					tree.mClueClips = d[1..];
					tree.mAnimation = Clip(tree.gameObject, "Shake", 0.5f);
					tree.mCameraTarget = Place("CameraTarget", tree.gameObject, x + 3 + 2 * t, 3, -9);
				}
			}
		}

		static LeadPup Drag(LeadPup aPup)
		{
			aPup.rigidbody.drag = 6;
			return aPup;
		}
	}
}
