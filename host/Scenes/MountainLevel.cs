// Scene mountainPrototype: the Mountain runner level for Rubble or Skye (LevelCommon's frame) and its pieces along the
// run: bone rows, the log jam, tilted tree and rough ground impasses (Rubble's dozer or Skye's helicopter), the tappable
// characters (Chickaletta, the mayor, the snow monster, Marshall's sled), the ground objects (avalanche, snow pile,
// snowman, rolling snowball), a cliff lane and the level-complete trigger.
using UnityEngine;
using static Host.Build;
using static Host.LevelCommon;

namespace Host
{
	[Scene("mountainPrototype")]
	public static class MountainLevelBuilder
	{
		public static void Build()
		{
			Scene<Level_MountainLevel>(180, "prefabs/pups/Rubble/Rubble_LeadPup", "prefabs/pups/skye/Skye_LeadPup");
			Prefab("prefabs/particle/RunningSnowPrefab").AddComponent<ParticleSystem>();
			for (int i = 0; i < 30; i++) Bone("Bone" + i, new Vector3(4 + i, 0.5f, 0));
			for (int i = 30; i < 60; i++) Bone("Bone" + i, new Vector3(24 + i, 0.5f, 0));
			for (int i = 60; i < 90; i++) Bone("Bone" + i, new Vector3(42 + i, 0.5f, 0));
			for (int i = 90; i < 100; i++) Bone("Bone" + i, new Vector3(66 + i, 0.5f, 0));
			UIPanel frost = Obj<UIPanel>("Frost");
			frost.enabled = false;

			PawPatrol_Chicken chicken = Character<PawPatrol_Chicken>("Chicken", new Vector3(12, 1, 4), PawPatrol_Achievement.MTN_CHICKALETTA, 36);
			chicken.mAnimatedTexture = chicken.gameObject.AddComponent<AnimatedTextureExtendedUV>();
			chicken.mRigidBody = chicken.gameObject.AddComponent<Rigidbody>();
			chicken.mRigidBody.constraints = RigidbodyConstraints.FreezeAll;
			PawPatrol_Avalanche avalanche = Gate<PawPatrol_Avalanche>("Avalanche", 20);
			avalanche.mSnowExplosion = Particles("Burst", avalanche.gameObject);
			avalanche.mSnowAnim = Anim("Snow", avalanche.gameObject, "Fall");
			PawPatrol_SnowPile pile = Gate<PawPatrol_SnowPile>("SnowPile", 26);
			pile.mFrostContainer = frost.gameObject;
			pile.mSnowExplosion = Particles("Burst", pile.gameObject);

			LogJamImpasse logs = Impasse<LogJamImpasse>("LogJam", 38, 46, 52);
			logs.mRubbleDozer = Anim("Dozer", logs.gameObject, "Drill_Rock");
			logs.mSkyeHelicopter = Anim("Helicopter", logs.gameObject, "Lower_Hook", "Raise_Hook");
			logs.mHookRef = Obj("Hook", logs.mSkyeHelicopter.gameObject);
			logs.mRock = Obj("Rock", logs.gameObject);
			logs.mLogJamAnimation = Anim("Logs", logs.gameObject, "Roll");
			logs.mLogExplosion = Particles("Explosion", logs.gameObject);
			logs.mHeliSound = HeliSound(logs.gameObject);

			// The cliff lane: a depth trigger above the ground's own, so the feet's ray meets it first; its lane is nearer.
			LevelCommon.Controller.cliffsTargetZDepth = -0.5f;
			Trigger<DepthTrigger>("CliffLane", new Vector3(58, -1.5f, 0), new Vector3(6, 1, 10)).zDepthLayer = DepthTrigger.ZDepthLayer.Cliffs;
			PawPatrol_Mayor mayor = Character<PawPatrol_Mayor>("Mayor", new Vector3(66, 1, 4), PawPatrol_Achievement.MTN_MAYOR, 84);
			mayor.mAnimatedTexture = mayor.gameObject.AddComponent<AnimatedTextureExtendedUV>();
			PawPatrol_SnowMonster monster = Character<PawPatrol_SnowMonster>("SnowMonster", new Vector3(72, 1, 4), PawPatrol_Achievement.MTN_SNOW_MONSTER, 84);
			monster.mAnimatedTexture = monster.gameObject.AddComponent<AnimatedTextureExtendedUV>();
			monster.mSnowParticles = Particles("Snow", monster.gameObject);
			PawPatrol_Snowman snowman = Gate<PawPatrol_Snowman>("Snowman", 78);
			snowman.mFrostContainer = frost.gameObject;
			snowman.mSnowExplosion = Particles("Burst", snowman.gameObject);
			snowman.mHeadExplosion = Particles("HeadBurst", snowman.gameObject);
			snowman.mSnowmanHead = Obj("Head", snowman.gameObject);
			snowman.mHeadVisible = Obj("HeadMesh", snowman.mSnowmanHead);
			snowman.mSnowmanBodyUpper = Obj("BodyUpper", snowman.gameObject);
			snowman.mSnowmanBodyLower = Obj("BodyLower", snowman.gameObject);
			snowman.mSnowmanArm1 = Obj("Arm1", snowman.gameObject);
			snowman.mSnowmanArm2 = Obj("Arm2", snowman.gameObject);

			TiltTreeImpasse tree = Impasse<TiltTreeImpasse>("TiltTree", 86, 94, 100);
			tree.mRubbleDozer = Anim("Dozer", tree.gameObject, "Raise_Front", "Lower_Front");
			tree.mSkyeHelicopter = Anim("Helicopter", tree.gameObject, "Lower_Hook", "Raise_Hook", "Drop");
			tree.mTreeAnimation = Anim("Tree", tree.gameObject, "Tilt");
			tree.mHeliSound = HeliSound(tree.gameObject);

			PawPatrol_MarshallSled sled = Character<PawPatrol_MarshallSled>("MarshallSled", new Vector3(108, 1, 4), PawPatrol_Achievement.MTN_MARSHALL, 128);
			sled.mMarshallAnim = Anim("Marshall", sled.gameObject, "RidingSled");
			sled.mSledAnim = Anim("Sled", sled.gameObject, "Slide");
			sled.mSnowParticles = Particles("Snow", sled.gameObject);
			// The snowball rolls toward the pup (its parent moves) once the pup passes its start trigger.
			PawPatrol_SnowballRolling ball = Gate<PawPatrol_SnowballRolling>("Snowball", 124, Obj("SnowballRoll", Root));
			ball.mCollider = ball.GetComponent<Collider>();
			ball.mStartTrigger = Gate<SimpleTrigger>("SnowballStart", 112);
			ball.mSnowballModel = Obj("Model", ball.gameObject);
			ball.mFrostContainer = frost.gameObject;
			Particles("Burst", ball.gameObject);

			// Skye's helicopter carries Rubble over the rough ground: it closes on the pup (hook below it), then flies
			// to the carry target and drops him beyond.
			RoughGroundImpasse rough = Impasse<RoughGroundImpasse>("RoughGround", 134, 142, 150);
			rough.mRubbleDozer = Anim("Dozer", rough.gameObject, "Raise_Front", "Lower_Front");
			rough.mSkyeHelicopter = Anim("Helicopter", rough.gameObject, "Lower_Hook_2", "Raise_Hook_2", "Drop_2");
			rough.mSkyeHelicopter.transform.position = new Vector3(136, 8, -0.2f);
			rough.mHookRef = Obj("Hook", rough.mSkyeHelicopter.gameObject);
			rough.mHookRef.transform.localPosition = new Vector3(-0.3f, -3.5f, 0.2f);
			rough.mCarryTarget = Obj("CarryTarget", rough.gameObject);
			rough.mCarryTarget.transform.position = new Vector3(156, 5, -0.2f);
			rough.mSnowParticle = Particles("Snow", rough.gameObject);
			rough.mSnowballAnimation = Anim("Snowball", rough.gameObject, "Fall");
			rough.mHeliSound = HeliSound(rough.gameObject);

			Finish(172);
		}

		static AudioSource HeliSound(GameObject aImpasse)
		{
			AudioSource s = Audio(Obj("HeliSound", aImpasse), "copter_loop", 2);
			s.playOnAwake = false;
			return s;
		}
	}
}
