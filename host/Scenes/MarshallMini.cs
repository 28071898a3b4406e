// Scene Marshall_mini_activity: Marshall runs along the track (z = 2) to two segments of boulders (z = 0) and hoses them
// toward the camera, past the front wall stop (z = -1) into the front wall trigger (z = -1.6).
using UnityEngine;
using static Host.Build;
using static Host.MiniCommon;

namespace Host
{
	[Scene("Marshall_mini_activity")]
	public static class MarshallMiniBuilder
	{
		// Per segment: the boulders' x.
		static readonly float[][] Boulders = { new float[] { 2, 3.5f, 5 }, new float[] { 14 } };

		public static void Build()
		{
			// The camera sits at z -12, in front of both front walls, looking along +z toward the
			// track.
			GameObject root = Shared(new Vector3(0, 3, -12));
			root.transform.Find("Main Camera").gameObject.AddComponent<PawPatrolCamera>();
			Ground();
			MarshallMini_Controller c = Obj<MarshallMini_Controller>("MarshallMini_Controller");
			c.mSoundFXPlayer = SoundFX(root);
			c.mLevelCompleteMusic = new AudioClip("level_complete_music", 3f);
			c.mEndParticles = Particles("EndParticles", root);

			// The pup stands at x -4 on the track. Its y of 0.5 puts the bottom of its unit box on
			// the ground top at 0, and drag 6 stops it quickly.
			LeadPup pup = Pup("LeadPup", new Vector3(-4, 0.5f, 2), "Idle", "Run", "Slide_To_Stop", "Title_Screen_Idle", "Select_Selected");
			pup.rigidbody.drag = 6;
			// The cannon is a child of the pup, so it follows it. It is then placed one metre
			// above the pup's centre.
			MarshallMini_WaterCanon cannon = c.mWaterCanon = Obj<MarshallMini_WaterCanon>("WaterCanon", pup.gameObject);
			Clip(cannon.gameObject, "Open", 0.2f);
			Clip(cannon.gameObject, "Close", 0.2f);
			cannon.mWaterStream = Obj("WaterStream", cannon.gameObject);
			cannon.mSprayerHead = Obj("SprayerHead", cannon.gameObject);
			cannon.mRotationRef = Obj("RotationRef", cannon.gameObject);
			cannon.mSprayParticles = Obj("SprayParticles", cannon.gameObject);
			cannon.mFirstArmChild = Obj("FirstArmChild", cannon.gameObject);
			cannon.mImpactParticles = Particles("ImpactParticles", cannon.gameObject);
			cannon.transform.position = new Vector3(-4, 1.5f, 2);

			// Both walls are 40 wide around x 10, covering x -10 to 30. The solid stop at z -1
			// lies in front of the 2-high trigger wall at z -1.6.
			GameObject stop = Place("FrontWallStop", null, 10, 0.5f, -1);
			BoxCollider box = stop.AddComponent<BoxCollider>();
			box.size = new Vector3(40, 1, 0.2f);
			c.mFrontWallStop = box;
			MarshallMini_FrontWall wall = Place("FrontWall", null, 10, 0.5f, -1.6f).AddComponent<MarshallMini_FrontWall>();
			box = wall.gameObject.AddComponent<BoxCollider>();
			box.size = new Vector3(40, 2, 0.4f);
			box.isTrigger = true;
			wall.mTrig = wall.gameObject.AddComponent<SimpleTrigger>();

			c.mLevelSegments = new MarshallMini_LevelSegment[Boulders.Length];
			// n counts across all segments, so the boulders are named Boulder1 to Boulder4 with no
			// repeats.
			for (int s = 0, n = 1; s < Boulders.Length; s++)
			{
				MarshallMini_LevelSegment seg = c.mLevelSegments[s] = Obj<MarshallMini_LevelSegment>("Segment" + s);
				// Segment s starts at x s × 12, so 0 and 12. The boulder at 14 lies 2 past the
				// second start, just as the first one at 2 lies past x 0.
				seg.mStartLocation = Place("StartLocation", seg.gameObject, s * 12, 0.5f, 2);
				// Only the final row is flagged as the last segment.
				seg.mLastSegment = s == Boulders.Length - 1;
				foreach (float x in Boulders[s])
				{
					// Boulders sit at z 0, between the track (z 2) and the front wall stop (z -1),
					// each with a rigidbody of drag 1 and a box collider.
					MarshallMini_Boulder b = Place("Boulder" + n++, seg.gameObject, x, 0.5f, 0).AddComponent<MarshallMini_Boulder>();
					b.mRigidBody = b.gameObject.AddComponent<Rigidbody>();
					b.mRigidBody.drag = 1;
					b.mCollider = b.gameObject.AddComponent<BoxCollider>();
				}
			}
		}
	}
}
