// Scene pierPrototype: the Bay runner level for Rocky or Zuma (LevelCommon's frame) and its pieces along the run: bone
// rows, the gear platform, lobster crate, crane and boat impasses (the other pup of the two helps), the tappable
// characters (Wally, Captain Turbot, the turtles, Marshall's net), the ground objects (seagull, fish bucket, whale,
// cones), the water past the pier's edge (a lower floor the pup swims on, up to the boat) and the level-complete trigger.
using UnityEngine;
using static Host.Build;
using static Host.LevelCommon;

namespace Host
{
	[Scene("pierPrototype")]
	public static class PierLevelBuilder
	{
		public static void Build()
		{
			string[] pups = { "prefabs/pups/Rocky/Rocky_LeadPup", "prefabs/pups/zuma/Zuma_LeadPup" };
			Level_BayLevel level = Scene<Level_BayLevel>(200, pups);
			// The crane impasse makes the support pup throw its switch.
			foreach (string p in pups) Clip(LeadPup(p).mMesh, "Activate_Switch", 1);
			for (int i = 0; i < 30; i++) Bone("Bone" + i, new Vector3(4 + i, 0.5f, 0));
			for (int i = 30; i < 60; i++) Bone("Bone" + i, new Vector3(24 + i, 0.5f, 0));
			for (int i = 60; i < 80; i++) Bone("Bone" + i, new Vector3(42 + i, 0.5f, 0));
			for (int i = 80; i < 100; i++) Bone("Bone" + i, new Vector3(98 + i / 2f, 0.5f, 0));

			PawPatrol_Wally wally = Character<PawPatrol_Wally>("Wally", new Vector3(12, 1, 4), PawPatrol_Achievement.PIER_WALLY, 36);
			wally.mAnimatedTexture = wally.gameObject.AddComponent<AnimatedTextureExtendedUV>();
			PawPatrol_Captain captain = Character<PawPatrol_Captain>("Captain", new Vector3(20, 1, 4), PawPatrol_Achievement.PIER_CAPTAIN, 36);
			captain.mAnimatedTexture = captain.gameObject.AddComponent<AnimatedTextureExtendedUV>();
			PawPatrol_Seagull gull = Gate<PawPatrol_Seagull>("Seagull", 18, Obj("SeagullFlight", Root));
			gull.mSeagulAnim = Anim("Wings", gull.gameObject, "Takeoff", "Flying");
			PawPatrol_FishBucket bucket = Gate<PawPatrol_FishBucket>("FishBucket", 26);
			bucket.mFishBucketAnimation = Anim("Bucket", bucket.gameObject, "Dump");

			GearPlatformImpasse gear = Impasse<GearPlatformImpasse>("GearPlatform", 38, 46, 52);
			gear.mPlatformAnim = Anim("Platform", gear.gameObject, "Raise");
			gear.mZumaAnim = Anim("Zuma", gear.gameObject, "Activate_Switch");
			gear.mRockyAnim = Anim("Rocky", gear.gameObject, "Activate_Switch", "Impasse_Idle_2");
			gear.mControls = Anim("Controls", gear.gameObject, "Switch");

			PawPatrol_Turtles turtles = Character<PawPatrol_Turtles>("Turtles", new Vector3(64, 1, 4), PawPatrol_Achievement.PIER_TURTLES, 84);
			turtles.mTurtles = new[] { Anim("Turtle1", turtles.gameObject, "Emerge", "Swim"), Anim("Turtle2", turtles.gameObject, "Emerge", "Swim") };
			PawPatrol_MarshallNet net = Character<PawPatrol_MarshallNet>("MarshallNet", new Vector3(70, 1, 4), PawPatrol_Achievement.PIER_MARSHALL, 84);
			net.mMarshallAnim = Anim("Marshall", net.gameObject, "Run_Into_Net");
			net.mNetAnim = Anim("Net", net.gameObject, "Catch");
			PawPatrol_Whale whale = Gate<PawPatrol_Whale>("Whale", 76);
			whale.mAnim = Anim("WhaleMesh", whale.gameObject, "Spout");
			whale.mParticles = Particles("Spray", whale.gameObject);
			PawPatrol_HazardCones cones = Gate<PawPatrol_HazardCones>("Cones", 80);
			cones.mAnimatorA = Obj<Animator>("ConeA", cones.gameObject);
			cones.mAnimatorB = Obj<Animator>("ConeB", cones.gameObject);

			LobsterCrateImpasse crate = Impasse<LobsterCrateImpasse>("LobsterCrate", 86, 94, 100);
			crate.mLobsterCrateAnim = Anim("Crate", crate.gameObject, "Tip");
			crate.mRopeAnim = Anim("Rope", crate.gameObject, "Pull");
			crate.mZumaAnim = Anim("Zuma", crate.gameObject, "LobsterImpasse");
			crate.mRockyAnim = Anim("Rocky", crate.gameObject, "Impasse_Idle_2");
			crate.mClawAnim = Anim("Claw", crate.gameObject, "LobsterImpasse");
			crate.mRock = Obj("Rock", crate.gameObject);

			CraneImpasse crane = Impasse<CraneImpasse>("Crane", 118, 126, 132);
			crane.mCraneAnim = Anim("CraneArm", crane.gameObject, "Start", "crane_drop");
			crane.mControlAnim = Anim("Controls", crane.gameObject, "Switch");
			crane.mSupportPupLocation = Obj("SupportPupSpot", crane.gameObject);
			crane.mSupportPupLocation.transform.position = new Vector3(126, 0, 5);

			// The water: over its depth trigger the pup leaves the pier's floor for the water's, 0.4 lower (which runs on under the
			// pier, for a pup still swimming when the pier comes back).
			Trigger<DepthTrigger>("WaterLane", new Vector3(161, -1.5f, 0), new Vector3(16, 1, 10)).zDepthLayer = DepthTrigger.ZDepthLayer.Water;
			Box(Obj("WaterFloor", Root), new Vector3(175, -0.9f, 0), new Vector3(44, 1, 10)).gameObject.layer = PawPatrol_Layers.WATER_LAYER;
			level.mWaterCollider = Trigger<SimpleTrigger>("Water", new Vector3(160.5f, -0.5f, 0), new Vector3(15, 1, 10));
			level.mSwimmingParticle = Particles("Swimming", Root);
			level.mEnterWaterParticle = Particles("Splash", Root);

			// Zuma swims to the crane, which lifts him out; Rocky stops at the edge and crosses on Zuma's raft (in the stand-in
			// the raft's animation moves nothing, so he lands in the water and swims on).
			BoatImpasse boat = Impasse<BoatImpasse>("Boat", 144, 164, 170);
			boat.mRockyMissedTrigger = Gate<ImpasseTrigger>("BoatRockyMissed", 149, boat.gameObject);
			boat.mCraneAnim = Anim("BoatCrane", boat.gameObject, "Lower_Raft", "Raise_Raft");
			boat.mCraneRaftAnim = Anim("CraneRaft", boat.gameObject, "Lower_Raft", "Raise_Raft");
			boat.mCraneControl = Anim("CraneControl", boat.gameObject, "Switch_Left");
			boat.mCrate = Obj("Crate", boat.gameObject);
			boat.mZumaCatch = Obj("ZumaCatch", boat.gameObject);
			boat.mRockyAnim = Anim("Rocky", boat.gameObject, "Impasse_Idle_2");
			boat.mZumaAnim = Anim("Zuma", boat.gameObject, "Move_Raft_1", "Move_Raft_2");
			boat.mZumaClaw = Anim("ZumaClaw", boat.gameObject, "Switch_Left");
			boat.mRaft = Anim("Raft", boat.gameObject, "Move_Raft_1", "Move_Raft_2");
			boat.mRaftCollider = Obj("RaftCollider", boat.mRaft.gameObject);
			boat.mRockyCatch = Obj("RockyCatch", boat.gameObject);

			Finish(186);
		}
	}
}
