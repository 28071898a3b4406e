// Scene downtownPrototype: the Downtown runner level for Chase or Everest (LevelCommon's frame), built of level segments
// that the controller shuffles (mShuffleLevel): a start segment (the robo pup), three middle segments with the awning
// (Marshall on the ice, the turbot angel, penguins), snow wall (Cali's train) and seesaw (Rubble's sculpture, the pup
// boogie) impasses, where the other pup of the two helps, and an end segment with the level-complete trigger and
// the Pup Pup Boogie store front. Each segment carries bones.
using UnityEngine;
using static Host.Build;
using static Host.LevelCommon;

namespace Host
{
	[Scene("downtownPrototype")]
	public static class DowntownLevelBuilder
	{
		public static void Build()
		{
			// The 190 passed here equals where the last segment ends (SegmentEnd starts at x 150
			// and is 40 long); the two prefab paths are the lead pups for Chase and Everest.
			Scene<Level_DowntownLevel>(190, "prefabs/pups/chase/Chase_LeadPup", "prefabs/pups/everest/LeadPup_Everest");
			Prefab("prefabs/particle/RunningSnowPrefab").AddComponent<ParticleSystem>();
			// Set while the build is running, so it is in place before Build.End activates the
			// objects made through Build.Obj.
			LevelCommon.Controller.mShuffleLevel = true;

			// The five segments touch end to end: 0–30, 30–70, 70–110, 110–150 and 150–190.
			GameObject start = Segment("SegmentStart", 0, 30);
			start.GetComponent<PawPatrol_LevelSegment>().mIsStart = true;
			PawPatrol_RoboPup robo = Character<PawPatrol_RoboPup>("RoboPup", new Vector3(12, 1, 4), PawPatrol_Achievement.DWTN_ROBOPUP, 28);
			robo.mRoboPupAnimator = Obj<Animator>("Robo", robo.gameObject);
			robo.snowMoundAnimator = Obj<Animator>("Mound", robo.gameObject);
			// Every piece listed is reparented straight under the segment, disableTrigger
			// included, even if it was made under its character; the bones run from x 4 to 29,
			// inside the 30-unit start segment.
			Fill(start, 4, 26, robo, robo.disableTrigger);

			GameObject awningSegment = Segment("SegmentAwning", 30, 40);
			PawPatrol_DwtnMarshall marshall = Character<PawPatrol_DwtnMarshall>("DwtnMarshall", new Vector3(36, 1, 4), PawPatrol_Achievement.DWTN_MARSHALL, 42);
			marshall.mMarshallAnim = Anim("Marshall", marshall.gameObject, "Ice_Slip");
			marshall.marshallParticles = Particles("Ice", marshall.gameObject);
			PawPatrol_DwtnTurbotAngel angel = Gate<PawPatrol_DwtnTurbotAngel>("TurbotAngel", 40);
			angel.mAnim = Obj<Animator>("Turbot", angel.gameObject);
			angel.angelShapeProjector = Obj<Projector>("AngelShape", angel.gameObject);
			PawPatrol_DwtnPenguins penguins = Gate<PawPatrol_DwtnPenguins>("Penguins", 43);
			Animator[] p = new Animator[6];
			for (int i = 0; i < 6; i++) p[i] = Obj<Animator>("Penguin" + (i + 1), penguins.gameObject);
			// Penguin1 to Penguin6 fill mPenguin1 to mPenguin6 in the same order.
			penguins.mPenguin1 = p[0]; penguins.mPenguin2 = p[1]; penguins.mPenguin3 = p[2];
			penguins.mPenguin4 = p[3]; penguins.mPenguin5 = p[4]; penguins.mPenguin6 = p[5];
			DowntownAwningImpasse awning = Impasse<DowntownAwningImpasse>("Awning", 46, 54, 60);
			awning.mChase = Anim("AwningChase", awning.gameObject, "Idle", "Awning_Impasse");
			awning.mEverest = Anim("AwningEverest", awning.gameObject, "Activate_Switch");
			awning.mSnowPlug = Obj<MeshRenderer>("SnowPlug", awning.gameObject);
			awning.mSnowPlug.transform.position = new Vector3(55, 1, 3);
			// The plug's renderer starts switched off, so it is not drawn when the level opens.
			awning.mSnowPlug.enabled = false;
			awning.mSnowAwning = Box(Obj("SnowAwning", awning.gameObject), new Vector3(55, 3, 3), new Vector3(4, 1, 2), true).gameObject;
			awning.mParticleSnowSplash = Particles("SnowSplash", awning.gameObject);
			awning.mSnowChunk = Obj("SnowChunk", awning.gameObject);
			awning.mChunkEndPosition = Obj("ChunkEnd", awning.gameObject).transform;
			awning.mEverestCannon = Obj("Cannon", awning.gameObject);
			awning.mEverestHook = Obj("Hook", awning.mEverestCannon);
			awning.mEverestHook.transform.position = new Vector3(52, 1, 3);
			// The path has two points, in this order: the hook at x 52 (under the cannon), then
			// the snow awning at x 55.
			awning._pupPath = new[] { awning.mEverestHook.transform, awning.mSnowAwning.transform };
			// Passing false keeps the megaphone inactive after Build.End, so it does not wake with
			// the rest of its tree.
			awning.mChaseMegaphone = Obj<Animator>("Megaphone", awning.gameObject, false);
			awning.mParticleSoundBlast = Particles("SoundBlast", awning.gameObject);
			// The bones come in two rows, 31–44 here and 61–68 on the next line, which leaves x
			// 45–60 bare where the awning impasse's numbers 46, 54 and 60 fall.
			Fill(awningSegment, 31, 14, marshall, angel, penguins, awning, marshall.disableTrigger);
			Fill(awningSegment, 61, 8);

			GameObject wallSegment = Segment("SegmentSnowWall", 70, 40);
			PawPatrol_DwtnCali cali = Character<PawPatrol_DwtnCali>("DwtnCali", new Vector3(76, 1, 4), PawPatrol_Achievement.DWTN_CALI, 82);
			cali.mCaliAnimation = Anim("Cali", cali.gameObject, "Train_JumpUp");
			cali.mTrainAnimation = Obj<Animator>("Train", cali.gameObject);
			// As with the awning, the bones skip x 85–100: they run 71–84 and 101–108.
			DowntownSnowWallImpasse wall = Impasse<DowntownSnowWallImpasse>("SnowWall", 86, 94, 100);
			wall.mChase = Anim("WallChase", wall.gameObject, "Idle");
			wall.mEverest = Anim("WallEverest", wall.gameObject, "Snow_Wall_Impasse", "Snow_Wall_Impasse_Idle");
			wall.mWallPlug = Obj<MeshRenderer>("WallPlug", wall.gameObject);
			wall.mWallPlug.transform.position = new Vector3(95, 1, 3);
			wall.mParticleSnowLeft = Particles("SnowLeft", wall.gameObject);
			wall.mParticleSnowRight = Particles("SnowRight", wall.gameObject);
			wall.mParticleLight = Particles("Light", wall.gameObject);
			wall.mChaseMegaphone = Obj<Animator>("Megaphone", wall.gameObject, false);
			// The beam stays inactive after the build, like the megaphone.
			wall.mChaseBeam = Obj("Beam", wall.gameObject, false);
			Fill(wallSegment, 71, 14, cali, wall, cali.disableTrigger);
			Fill(wallSegment, 101, 8);

			// The seesaw: a stand-in pup runs onto the board, the helper jumps on the other end (its jump's end event)
			// and the board tilts (its end event) and launches the lead pup.
			GameObject seesawSegment = Segment("SegmentSeesaw", 110, 40);
			PawPatrol_DwtnRubbleSculpture sculpture = Character<PawPatrol_DwtnRubbleSculpture>("DwtnRubbleSculpture", new Vector3(116, 1, 4), PawPatrol_Achievement.DWTN_RUBBLE, 122);
			sculpture.mRubbleAnimation = Anim("Rubble", sculpture.gameObject, "SnowSculpture");
			sculpture.mRubbleDrill = Obj("Drill", sculpture.gameObject);
			sculpture.mRubbleDrillAnimation = Obj<Animator>("DrillAnim", sculpture.mRubbleDrill);
			sculpture.IceBlockAnimated = Obj<Animator>("IceBlock", sculpture.gameObject);
			sculpture.IceChips = Particles("IceChips", sculpture.gameObject);
			sculpture.SnowSplosion = Particles("SnowSplosion", sculpture.gameObject);
			PawPatrol_DwtnPupBoogie boogie = Gate<PawPatrol_DwtnPupBoogie>("PupBoogie", 120);
			boogie.mAnim = Anim("Dance", boogie.gameObject, "Dance");
			boogie.pupBoogie = new AudioClip("pup_pup_boogie", 4);
			Audio(boogie.gameObject).playOnAwake = false;
			DowntownSeesawImpasse seesaw = Impasse<DowntownSeesawImpasse>("Seesaw", 126, 134, 142);
			seesaw.mChaseSupportPup = SeesawPup("ChaseSeesawPup", seesaw.gameObject);
			seesaw.mEverestSupportPup = SeesawPup("EverestSeesawPup", seesaw.gameObject);
			// Left to right along x: RunTo at 136, LaunchFrom at 137, then the board at 138.
			seesaw.mPupLaunchPositionDestination0 = Obj("RunTo", seesaw.gameObject).transform;
			seesaw.mPupLaunchPositionDestination0.position = new Vector3(136, 0, 0);
			seesaw.mPupLaunchPositionDestination1 = Obj("LaunchFrom", seesaw.gameObject).transform;
			seesaw.mPupLaunchPositionDestination1.position = new Vector3(137, 0.5f, 0);
			seesaw.mChaseLeadPupPlaceHolder = Obj("ChaseStandIn", seesaw.gameObject);
			Anim("Mesh", seesaw.mChaseLeadPupPlaceHolder, "Run", "Slide_To_Stop");
			seesaw.mEverestLeadPupPlaceHolder = Obj("EverestStandIn", seesaw.gameObject);
			Anim("Mesh", seesaw.mEverestLeadPupPlaceHolder, "Run", "Slide_To_Stop");
			seesaw.mSeasawBoard = Obj("SeesawBoard", seesaw.gameObject);
			seesaw.mSeasawBoard.transform.position = new Vector3(138, 0.2f, 0);
			// The 0.5 s tilt ends in AniComplete; the GenericAnimationComplete added next is the
			// board's listener for that event.
			State(seesaw.mSeasawBoard, "SeesawImpasseBoardTiltAnimation", 0.5f, "AniComplete");
			seesaw.mSeasawBoard.AddComponent<Objects.GenericAnimationComplete>();
			Anim("SupportPupChase", seesaw.mSeasawBoard, "Idle");
			Anim("SupportPupEverest", seesaw.mSeasawBoard, "Idle");
			// Unlike the other segments, the second bone row (141–148) starts below the impasse's
			// last number, 142.
			Fill(seesawSegment, 111, 14, sculpture, boogie, seesaw, sculpture.disableTrigger);
			Fill(seesawSegment, 141, 8);

			GameObject end = Segment("SegmentEnd", 150, 40);
			end.GetComponent<PawPatrol_LevelSegment>().mIsEnd = true;
			PupPupBoogieStoreFront store = Obj<PupPupBoogieStoreFront>("PupPupBoogieStore", end);
			store.mTVRenderPlane = new[] { Obj("TVScreen1", store.gameObject), Obj("TVScreen2", store.gameObject) };
			store.mRenderToTextureSetup = Obj("TVCamera", store.gameObject);
			// The finish at x 170 and the bones at 152–161 all lie inside the end segment's
			// 150–190.
			Fill(end, 152, 10, Finish(170));
		}

		/// <summary>A level segment under Root from x to x + aLength: its start and end markers and a renderer as long.</summary>
		static GameObject Segment(string aName, float aX, float aLength)
		{
			// Every segment is made under Root and placed by world x, so the marker offsets below
			// are measured from aX.
			PawPatrol_LevelSegment s = Obj<PawPatrol_LevelSegment>(aName, Root);
			s.transform.position = new Vector3(aX, 0, 0);
			// The bounds are centred half a length along x with the full length as their size; for
			// SegmentAwning that is centre 20 and size 40.
			s.gameObject.AddComponent<MeshRenderer>().MeshBounds = new Bounds(new Vector3(aLength / 2, 0, 0), new Vector3(aLength, 1, 1));
			s.mSegmentStart = Obj("Start", s.gameObject);
			s.mSegmentEnd = Obj("End", s.gameObject);
			s.mSegmentStart.transform.localPosition = Vector3.zero;
			// The End marker sits aLength past Start; for SegmentAwning that is local 40, one
			// segment's length beyond the Start marker at local 0.
			s.mSegmentEnd.transform.localPosition = new Vector3(aLength, 0, 0);
			return s.gameObject;
		}

		/// <summary>Moves the pieces into the segment and adds a row of aBones bones from x.</summary>
		static void Fill(GameObject aSegment, float aX, int aBones, params Component[] aPieces)
		{
			// Reparenting happens only here, after every piece is built, so the builders above can
			// hang children on each piece first.
			foreach (Component c in aPieces) c.transform.parent = aSegment.transform;
			// Bone names join the segment name and the x value; with aX 31 and i 0 the name is
			// "SegmentAwningBone31" and the bone stands at (31, 0.5, 0).
			for (int i = 0; i < aBones; i++) Bone(aSegment.name + "Bone" + (aX + i), new Vector3(aX + i, 0.5f, 0), aSegment);
		}

		/// <summary>A helper pup of the seesaw: Animation (Idle, Jump), Animator (the jump onto the board, ending in AniComplete)
		/// and its animation-event listener.</summary>
		static Animation SeesawPup(string aName, GameObject aParent)
		{
			Animation a = Anim(aName, aParent, "Idle", "Jump");
			// Like the board, each helper pup's jump ends in AniComplete, and the next line adds
			// its listener; the two helper pups are built the same way.
			State(a.gameObject, "SeesawImpasseSupportPupJumpAnimation", 0.6f, "AniComplete");
			a.gameObject.AddComponent<Objects.GenericAnimationComplete>();
			return a;
		}
	}
}
