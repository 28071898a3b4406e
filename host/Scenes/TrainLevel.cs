// Scene trainPrototype: the Train runner level for Chase or Marshall (LevelCommon's frame) and its pieces along the run:
// bones, a mega bone, a speed boost, a wall, the hole and gap impasses, the tappable characters (train engine, goat,
// Katie, boogie car), the ground objects (puddle, cattle car, eagle) and the level-complete trigger.
using UnityEngine;
using static Host.Build;
using static Host.LevelCommon;

namespace Host
{
	[Scene("trainPrototype")]
	public static class TrainLevelBuilder
	{
		public static void Build()
		{
			Scene<Level_TrainLevel>(140, "prefabs/pups/chase/Chase_LeadPup", "prefabs/pups/marshall/MarshallLeadPup");
			// 3 bones, the mega bone's 5, and a row of 94 bones after the wall: 102, a silver badge for a run that gets them all.
			for (int i = 0; i < 3; i++) Bone("Bone" + i, new Vector3(6 + i, 0.5f, 0));
			for (int x = 35; x < 129; x++) Bone("Bone" + x, new Vector3(x, 0.5f, 0));
			MegaBone("MegaBone", 12);
			SpeedBoost("SpeedBoost", 17);

			PawPatrol_TrainEngine engine = Character<PawPatrol_TrainEngine>("TrainEngine", new Vector3(10, 1, 4), PawPatrol_Achievement.TRAIN_WHISTLE, 40);
			engine.mParticleSystem = Obj<ParticleSystem>("Steam", engine.gameObject);
			PawPatrol_Goat goat = Character<PawPatrol_Goat>("Goat", new Vector3(20, 1, 4), PawPatrol_Achievement.TRAIN_GARBIE, 40);
			goat.mAnimatedTexture = goat.gameObject.AddComponent<AnimatedTextureExtendedUV>();

			Wall("Wall", 30, 0.8f);

			HoleInGroundImpasse hole = Impasse<HoleInGroundImpasse>("HoleInGround", 45, 55, 60);
			hole.mMarshall = Anim("Marshall", hole.gameObject, "Idle", "Crouch", "Crouch_Idle");
			hole.mMarshallPack = Anim("MarshallPack", hole.gameObject, "Open");
			hole.mChase = Anim("Chase", hole.gameObject, "Rock_Jump");
			hole.mWaterStreams = Obj("WaterStreams", hole.gameObject);
			hole.mAnim = Anim("Rocks", hole.gameObject, "Rocks");

			GapInTranImpasse gap = Impasse<GapInTranImpasse>("GapInTran", 75, 85, 90);
			gap.mMarshallLadderAnimation = Anim("Ladder", gap.gameObject, "Idle", "DropLadder");
			gap.mMarshallAnimation = Anim("Marshall", gap.gameObject, "Ladder_Impasse");
			gap.mChase = Anim("Chase", gap.gameObject, "Idle");
			gap.mChasePack = Anim("ChasePack", gap.gameObject, "OpenFireLeft");
			gap.mChaseLauncherSmoke = Obj<ParticleSystem>("Smoke", gap.gameObject);
			gap.mNet = Obj("Net", gap.gameObject);
			gap.mNetAnim = Anim("NetAnim", gap.mNet, "Net");
			gap.mLadderCollider = Obj("LadderCollider", gap.gameObject);

			PawPatrol_Katie katie = Character<PawPatrol_Katie>("Katie", new Vector3(95, 1, 4), PawPatrol_Achievement.TRAIN_KATIE, 110);
			katie.mAnimatedTexture = katie.gameObject.AddComponent<AnimatedTextureExtendedUV>();
			katie.mBones = new Collectable_Bone[3];
			for (int i = 0; i < 3; i++) katie.mBones[i] = Bone("KatieTreat" + i, new Vector3(100 + i, 0.5f, 0), katie.gameObject);
			PawPatrol_BoogyCar boogie = Character<PawPatrol_BoogyCar>("BoogyCar", new Vector3(105, 1, 4), PawPatrol_Achievement.TRAIN_BOOGIE_CAR, 120);
			boogie.anim = Anim("Dance", boogie.gameObject, "Dance");
			boogie.audio = Audio(boogie.gameObject, "boogy_car_music", 6);
			boogie.audio.playOnAwake = false;

			PawPatrol_Puddle puddle = Gate<PawPatrol_Puddle>("Puddle", 98);
			puddle.mParticles = Obj<ParticleSystem>("Splash", puddle.gameObject);
			puddle.mHud = Obj("Droplets", puddle.gameObject);
			puddle.mDroplet = Obj("Droplet", puddle.gameObject);
			PawPatrol_CattleCar cattle = Gate<PawPatrol_CattleCar>("CattleCar", 108);
			cattle.anim = Anim("Door", cattle.gameObject, "Open");
			cattle.cowAnim = cattle.gameObject.AddComponent<AnimatedTextureExtendedUV>();
			PawPatrol_Eagle eagle = Gate<PawPatrol_Eagle>("Eagle", 122, Obj("EagleFlight", Root));
			eagle.mCollider = eagle.GetComponent<Collider>();
			eagle.mAnimation = Anim("EagleMesh", eagle.gameObject, "Hit", "FlyingUp");
			eagle.mStartTrigger = Gate<SimpleTrigger>("EagleStart", 112);

			Finish(130);
		}
	}
}
