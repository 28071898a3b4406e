// Scene LevelComplete: the results (LevelCompleteScreen), the pup pair and the mission's awards view, the treat counter and
// its medals (TreatCounterAward), Lookout and Play Again behind the click blocker, which lies over the whole screen.
using UnityEngine;
using static Host.Build;
using static Host.MenusCommon;

namespace Host
{
	[Scene("LevelComplete")]
	public static class LevelCompleteBuilder
	{
		public static void Build()
		{
			GameObject root = UIRoot("UI Root");
			LevelCompleteScreen s = Obj<LevelCompleteScreen>("LevelCompleteScreen", root);
			s.mScreenTransition = Transition(root);
			s.mSoundFXPlayer = SoundFX(root);
			// The four views get their SelectedLevel and an index from 0 to 3, in the order Dock,
			// Mountain, Train, Downtown, and that index becomes each view's
			// BadgesContainer.levelIndex. They all share the screen's sound player, so a badge tap
			// speaks through the same voice as the rest of the screen.
			s.bayView = AwardsView("BayView", root, PawPatrol_Globals.SelectedLevel.Dock, 0, s.mSoundFXPlayer);
			s.mountainView = AwardsView("MountainView", root, PawPatrol_Globals.SelectedLevel.Mountain, 1, s.mSoundFXPlayer);
			s.trainView = AwardsView("TrainView", root, PawPatrol_Globals.SelectedLevel.Train, 2, s.mSoundFXPlayer);
			s.downtownView = AwardsView("DowntownView", root, PawPatrol_Globals.SelectedLevel.Downtown, 3, s.mSoundFXPlayer);
			// Each pup gets an Animation holding a single 2 s Select_Idle clip, one object per
			// pup, all under the UI root.
			s.pupChase = Clip(Obj("PupChase", root), "Select_Idle", 2f);
			s.pupMarshall = Clip(Obj("PupMarshall", root), "Select_Idle", 2f);
			s.pupRubble = Clip(Obj("PupRubble", root), "Select_Idle", 2f);
			s.pupSkye = Clip(Obj("PupSkye", root), "Select_Idle", 2f);
			s.pupZuma = Clip(Obj("PupZuma", root), "Select_Idle", 2f);
			s.pupRocky = Clip(Obj("PupRocky", root), "Select_Idle", 2f);
			s.pupEverest = Clip(Obj("PupEverest", root), "Select_Idle", 2f);
			UIButton lookout = Button("LookoutButton", root, s.LookoutButtonClick).At(-200, -280);
			Label("LookoutLabel", lookout.gameObject, LocalizableText.LOOKOUT);
			// The screen keeps the button's BoxCollider in its own field, alongside the click
			// handler wired above.
			s.lookoutCollider = lookout.GetComponent<BoxCollider>();
			UIButton again = Button("PlayAgainButton", root, s.PlayAgainButtonClick).At(200, -280);
			Label("PlayAgainLabel", again.gameObject, LocalizableText.PLAY_AGAIN);
			s.playAgainCollider = again.GetComponent<BoxCollider>();
			// The blocker is laid last, over the whole screen, in front of the two buttons.
			s.clickBlocker = Blocker(Obj("ClickBlocker", root));

			TreatCounterAward t = Obj<TreatCounterAward>("TreatCounter", root);
			t.mTreatCountLabel = Obj<UILabel>("TreatCount", t.gameObject);
			// Indexed by PawPatrol_BoneBadge: NONE, BRONZE, SILVER, GOLD.
			t.mBoneMedalSprites = new UISprite[4];
			// The enum cast names each medal sprite after its badge, so i = 2 gives "MedalSILVER".
			for (int i = 0; i < 4; i++) t.mBoneMedalSprites[i] = Obj<UISprite>("Medal" + (PawPatrol_BoneBadge)i, t.gameObject);
			// There is one burst for each medal above NONE: bronze, silver and gold.
			t.mBonesplosionBronze = Particles("BurstBronze", t.gameObject);
			t.mBonesplosionSilver = Particles("BurstSilver", t.gameObject);
			t.mBonesplosionGold = Particles("BurstGold", t.gameObject);
		}
	}
}
