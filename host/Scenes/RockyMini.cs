// Scene Rocky_mini_activity: Rocky on the pier (z = -1) with his claw; three spots in the water (z = 2) where objects of
// the pool rise; the recycling bin on the left, the trash bin on the right.
using UnityEngine;
using static Host.Build;
using static Host.MiniCommon;

namespace Host
{
	[Scene("Rocky_mini_activity")]
	public static class RockyMiniBuilder
	{
		// The pool: name, type, trash, recyclable.
		static readonly (string, RockyMini_Object.RockyMini_ObjectType, bool, bool)[] Pool =
		{
			("Can", RockyMini_Object.RockyMini_ObjectType.can, true, true),
			("Soda", RockyMini_Object.RockyMini_ObjectType.soda, true, true),
			("WaterBottle", RockyMini_Object.RockyMini_ObjectType.water_bottle, true, true),
			("MilkCarton", RockyMini_Object.RockyMini_ObjectType.milk_carton, true, true),
			("Boot", RockyMini_Object.RockyMini_ObjectType.boot, true, false),
			("Tire", RockyMini_Object.RockyMini_ObjectType.tire, true, false),
			("Hat", RockyMini_Object.RockyMini_ObjectType.hat, true, false),
			("Soccer", RockyMini_Object.RockyMini_ObjectType.soccer, true, false),
			("Turtle", RockyMini_Object.RockyMini_ObjectType.turtle, false, false),
			("Fish", RockyMini_Object.RockyMini_ObjectType.fish, false, false),
		};

		public static void Build()
		{
			// The root returned by Shared holds a "Main Camera" child, which the next line looks
			// up by that exact name.
			GameObject root = Shared(new Vector3(0, 3, -10));
			root.transform.Find("Main Camera").gameObject.AddComponent<PawPatrolCamera>();
			RockyMini_Controller c = Obj<RockyMini_Controller>("RockyMini_Controller");
			c.mSoundFXPlayer = SoundFX(root);
			c.mLevelCompleteMusic = new AudioClip("level_complete_music", 3f);
			c.mCompleteParticles = Particles("CompleteParticles", root);
			c.mStartPosition = Place("StartPosition", null, 0, 0.5f, -1);

			// The pup starts at z = -1, on the same spot as mStartPosition.
			LeadPup pup = Pup("LeadPup", new Vector3(0, 0.5f, -1), "Idle", "Run", "Slide_To_Stop", "Select_Selected");
			// Making the rigidbody kinematic means physics forces and gravity leave it where it is
			// placed.
			pup.rigidbody.isKinematic = true;
			// The claw location sits 1.7 up, above the pup's 0.5.
			c.mClawLocation = Place("ClawLocation", pup.gameObject, 0, 1.7f, -1);
			c.mClawAnimation = Obj<Animation>("Claw", pup.gameObject);
			// Each of the five claw actions gets a Left and a Right clip, so with "Closed" the
			// claw holds 11 clips of 0.5 each.
			foreach (string a in new[] { "Open_", "Pickup_", "Lift_", "Drop_Front_", "Return_" })
			{
				Clip(c.mClawAnimation.gameObject, a + "Left", 0.5f);
				Clip(c.mClawAnimation.gameObject, a + "Right", 0.5f);
			}
			Clip(c.mClawAnimation.gameObject, "Closed", 0.5f);

			c.mLocations = new RockyMini_ItemLocation[3];
			for (int i = 0; i < 3; i++)
			{
				// The three spots sit at x = 3 * i - 3, which is -3, 0 and 3, all at z = 2 in the
				// water. Each spot gets a splash and a ripple effect.
				RockyMini_ItemLocation l = c.mLocations[i] = Place("Location" + i, null, 3 * i - 3, 0.5f, 2).AddComponent<RockyMini_ItemLocation>();
				l.mSplash = Particles("Splash", l.gameObject);
				l.mRipples = Particles("Ripples", l.gameObject);
			}
			// The bins flank the spots: recycling at x -6 and trash at x 6.
			Bin("RecyclingBin", -6, true);
			Bin("TrashBin", 6, false);

			// Objects wait out of sight until a spot takes them.
			foreach ((string name, RockyMini_Object.RockyMini_ObjectType type, bool trash, bool recycle) in Pool)
			{
				// Every pool object is placed at y -50, well below the scene. It also gets the
				// buildings layer and a 0.8 box collider.
				RockyMini_Object o = Place(name, root, 0, -50, 2).AddComponent<RockyMini_Object>();
				o.gameObject.layer = PawPatrol_Layers.BUILDINGS_LAYER;
				o.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.8f, 0.8f, 0.8f);
				o.mMesh = Obj("Mesh", o.gameObject);
				o.mAnimation = Clip(o.mMesh, "Happy", 1f);
				// The pool's flags come through unchanged. Cans, soda, bottles and milk cartons
				// are trash and recyclable; boot, tire, hat and soccer are trash only; the turtle
				// and the fish are neither.
				o.mType = type;
				o.mIsTrash = trash;
				o.mIsRecycle = recycle;
			}
		}

		/// <summary>
		/// Builds one bin at x = aX, with the buildings layer, a 1.5 by 1 by 1.5 collider, and a
		/// flag that marks it as recycling.
		/// </summary>
		static void Bin(string aName, float aX, bool aRecycle)
		{
			RockyMini_Bin b = Place(aName, null, aX, 0.5f, 0).AddComponent<RockyMini_Bin>();
			b.gameObject.layer = PawPatrol_Layers.BUILDINGS_LAYER;
			b.gameObject.AddComponent<BoxCollider>().size = new Vector3(1.5f, 1, 1.5f);
			b.mIsRecyle = aRecycle;
			// The drop spot moves 1.5 from aX toward the centre: -6 gives -4.5 and 6 gives 4.5,
			// both at z -0.5.
			b.mDropLocation = Place("DropLocation", b.gameObject, aX + (aX < 0 ? 1.5f : -1.5f), 0.5f, -0.5f);
		}
	}
}
