// Scene Zuma_mini_activity: Zuma under water (z = 0) before one hiding-spot set (z = 2) holding a trash object of each of
// the twelve kinds, a fish, a starfish and a turtle; the HUD lists the five kinds to find.
using UnityEngine;
using static Host.Build;
using static Host.MiniCommon;

namespace Host
{
	[Scene("Zuma_mini_activity")]
	public static class ZumaMiniBuilder
	{
		public static void Build()
		{
			GameObject root = Shared(new Vector3(0, 0, -10), false);
			root.transform.Find("Main Camera").gameObject.AddComponent<PawPatrolCamera>();
			ZumaMini_Controller c = Obj<ZumaMini_Controller>("ZumaMini_Controller");
			c.mSoundFXPlayer = SoundFX(root);
			c.mLevelCompleteMusic = new AudioClip("level_complete_music", 3f);
			c.mCompleteParticles = Particles("CompleteParticles", root);
			c.mStartPosition = Obj("StartPosition");
			c.mTweenLocation = Place("TweenLocation", null, 0, 8, 2);
			c.mSpotLight = Obj<Light>("SpotLight", root);

			LeadPup pup = Pup("LeadPup", Vector3.zero, "Swim", "JetSwim", "Swim_Flip");
			pup.rigidbody.useGravity = false;

			GameObject ui = Obj("ZumaHud", SharedUI);
			c.mPauseButton = Button("PauseButton", ui).At(-430, 320);
			c.mHud = ui.AddComponent<ZumaMini_Hud>();
			c.mHud.mItemSprites = new UISprite[5];
			for (int i = 0; i < 5; i++) c.mHud.mItemSprites[i] = Obj<UISprite>("Item" + i, ui);
			c.mHud.mCountdownNumbers = new UISprite[6];
			for (int i = 0; i < 6; i++) c.mHud.mCountdownNumbers[i] = Obj<UISprite>("Count" + i, ui);

			// The twelve kinds of trash in two rows; the ones not listed are removed at start.
			GameObject set = Obj<ZumaMini_ItemSet>("ItemSet", root).gameObject;
			for (int i = 0; i < 12; i++)
				Item<ZumaMini_Object>(((ZumaMini_Object.ZumaMini_ObjectType)i).ToString(), set, 2 * (i % 6) - 5, i < 6 ? 2 : -2).mType = (ZumaMini_Object.ZumaMini_ObjectType)i;
			ZumaMini_Fish fish = Item<ZumaMini_Fish>("Fish", set, -6, 0);
			fish.mFishAnim = Clip(fish.gameObject, "Swim", 1f);
			fish.mMoveDirection = new Vector3(1, 0, 0);
			Item<ZumaMini_Starfish>("Starfish", set, 6, 0);
			ZumaMini_Turtle turtle = Item<ZumaMini_Turtle>("Turtle", set, 0, 4);
			turtle.mTurtleAnim = Clip(turtle.gameObject, "Happy", 1f);
			Clip(turtle.gameObject, "Idle", 1f);
		}

		/// <summary>An object of the set; only the plain ZumaMini_Object is trash (the animals set their kind in Start).</summary>
		static T Item<T>(string aName, GameObject aSet, float aX, float aY) where T : ZumaMini_Object
		{
			T o = Place(aName, aSet, aX, aY, 2).AddComponent<T>();
			o.gameObject.layer = PawPatrol_Layers.OBSTACLES_LAYER;
			o.gameObject.AddComponent<BoxCollider>();
			o.mIsTrash = typeof(T) == typeof(ZumaMini_Object);
			return o;
		}
	}
}
