// Scene MissionSelectScreen: the mission carousel (Dock, Mountain, Train, Downtown), the pups and their two selectors,
// the lookout tutorial (hand, arrows, skip), the awards drawer with a badge view per mission, and the Downtown purchase:
// lock, details popup, parental gate, restore and its processing panel, the store on the screen's own object.
using System.Linq;
using UnityEngine;
using static Host.Build;
using static Host.MenusCommon;

namespace Host
{
	[Scene("MissionSelectScreen")]
	public static class MissionSelectScreenBuilder
	{
		public static void Build()
		{
			GameObject root = UIRoot("UI Root");
			MainCamera(new Vector3(0, 0, -10)).orthographic = true;
			MissionSelectScreen m = Obj<MissionSelectScreen>("MissionSelectScreen", root);
			m.gameObject.AddComponent<StoreKitHandler>();
			m.source = Audio(m.gameObject);
			m.bgMusicSource = Audio(Obj("Music", root));
			m.mSoundFXPlayer = SoundFX(root);
			m.mScreenTransition = Transition(root);

			// The tutorial's guard lies over the top of the screen (the missions and the awards button) while the tutorial
			// plays, not over the pups; its skip button lies in front of it.
			UIButton skip = Button("SkipButton", root, m.SkipTutorial).At(430, 320, -200);
			m.mSkipBt = skip.GetComponent<UISprite>();
			Label("SKIP", skip.gameObject, LocalizableText.SKIP);
			m.mHandCursor = Obj<TutorialHand>("HandCursor", root);
			m.mHandCursor.gameObject.AddComponent<UISprite>();
			m.mHandCursor.gameObject.AddComponent<TweenAlpha>();
			m.mHandPupCursor = Obj("HandPupCursor", root);
			m.mTutorialArrows = Obj<UISprite>("TutorialArrows", root).gameObject;
			m.tutorialInteractionGuard = Obj<UIWidget>("TutorialGuard", root);
			Blocker(m.tutorialInteractionGuard.gameObject, 0);
			m.tutorialInteractionGuard.enabled = false;

			// The carousel, 300 pixels a mission from left to right; the hand of the tutorial swipes left through it.
			m.scrollView = Obj<UIScrollView>("ScrollView", root).At(0, 150);
			GameObject grid = Obj<UICenterOnChild>("Grid", m.scrollView.gameObject).gameObject;
			m.pierButton = Mission("PierButton", grid, 0, LocalizableText.THE_BAY);
			m.mountainButton = Mission("MountainButton", grid, 1, LocalizableText.JAKES_MOUNTAIN);
			m.trainButton = Mission("TrainButton", grid, 2, LocalizableText.THE_TRAIN);
			m.downtownButton = Mission("DowntownButton", grid, 3, LocalizableText.DOWNTOWN);
			// The lock sits on the Downtown card, above its centre.
			m.btnIAPLock = Button("IAPLockButton", m.downtownButton.gameObject, m.UnlockDowntownClicked);
			m.btnIAPLock.At(0, 80, -10);

			string[] clips = { "Select_Enter", "Select_OffscreenIdle", "Select_Exit", "Select_Idle", "Select_Selected" };
			float[] lengths = { 1.4f, 1f, 1.4f, 2f, 2f };
			Animation[] pups = new[] { "Chase", "Everest", "Marshall", "Rubble", "Skye", "Zuma", "Rocky" }.Select(p =>
			{
				GameObject o = Obj("Pup" + p, root);
				for (int i = 0; i < clips.Length; i++) Clip(o, clips[i], lengths[i]);
				return o.GetComponent<Animation>();
			}).ToArray();
			m.pupChase = pups[0]; m.pupEverest = pups[1]; m.pupMarshall = pups[2]; m.pupRubble = pups[3];
			m.pupSkye = pups[4]; m.pupZuma = pups[5]; m.pupRocky = pups[6];
			m.leftPupSelector = Selector("LeftPupSelector", root, m, -200);
			m.rightPupSelector = Selector("RightPupSelector", root, m, 200);
			Label("SelectAPup", root, LocalizableText.SELECT_A_PUP);

			AwardsPanel a = Obj<AwardsPanel>("AwardsPanel", root);
			a.mSoundFXPlayer = m.mSoundFXPlayer;
			// The drawer (900 pixels wide) slides in from the left, where only the width of its show button stays on the screen.
			a.drawer = Obj<UISprite>("Drawer", a.gameObject);
			a.drawer.width = 900;
			TweenPosition slide = a.drawer.gameObject.AddComponent<TweenPosition>();
			a.mHandCursor = Obj<UISprite>("AwardsHandCursor", a.gameObject);
			a.btShow = Button("AwardsShowButton", a.gameObject, a.Show, () => slide.PlayForward()).At(-440, 300).GetComponent<UISprite>();
			Label("PupsBadges", a.btShow.gameObject, LocalizableText.PUPS_BADGES);
			a.btHide = Button("AwardsHideButton", a.gameObject, a.Hide, () => slide.PlayReverse()).At(-440, 300).GetComponent<UISprite>();
			a.bayView = AwardsView("BayView", a.drawer.gameObject, PawPatrol_Globals.SelectedLevel.Dock, 0, a.mSoundFXPlayer);
			a.mountainView = AwardsView("MountainView", a.drawer.gameObject, PawPatrol_Globals.SelectedLevel.Mountain, 1, a.mSoundFXPlayer);
			a.trainView = AwardsView("TrainView", a.drawer.gameObject, PawPatrol_Globals.SelectedLevel.Train, 2, a.mSoundFXPlayer);
			a.downtownView = AwardsView("DowntownView", a.drawer.gameObject, PawPatrol_Globals.SelectedLevel.Downtown, 3, a.mSoundFXPlayer);
			m.awardsPanel = a;

			// The popups lie in front of the screen.
			IAPDetailsScreen d = Obj<IAPDetailsScreen>("IAPDetailsScreen", root).At(0, 0, -300);
			d.priceText = Obj<UILabel>("PriceText", d.gameObject);
			d.btnUnlock = Button("UnlockButton", d.gameObject, d.UnlockButtonPressed).At(0, -200);
			d.unlockBtnText = Obj<UILabel>("UnlockText", d.btnUnlock.gameObject);
			m.iapDetailsScreen = d;

			ParentalLockScreen gate = Obj<ParentalLockScreen>("ParentalLockScreen", root).At(0, 0, -300);
			gate.mDigitButtons = Enumerable.Range(0, 10).Select(i => Button("Digit" + i, gate.gameObject).At(120 * (i % 5) - 240, -120 * (i / 5))).ToArray();
			gate.mCloseButton = Button("GateCloseButton", gate.gameObject).At(430, 200);
			gate.mNumbersLabel = Obj<UILabel>("GateNumbers", gate.gameObject);
			Label("ParentsOnly", gate.gameObject, LocalizableText.PARENTS_ONLY_AREA);
			Label("EnterNumbers", gate.gameObject, LocalizableText.ENTER_NUMBERS);
			m.parentalLockScreen = gate;

			m.btnRestorePurchases = Button("RestoreButton", root, m.RestorePurchasesClicked).At(430, -320);
			Label("RestoreLabel", m.btnRestorePurchases.gameObject, LocalizableText.RESTORE_PURCHASES);
			m.iapProcessingScreen = Obj<IAPProcessingScreen>("IAPProcessingScreen", root).gameObject;
			m.txtProcessing = Obj<UILabel>("ProcessingText", m.iapProcessingScreen);
		}

		/// <summary>A mission card in the carousel: a button that also drags the scroll view and, tapped, centres the carousel
		/// on itself, with its name label.</summary>
		static UIButton Mission(string aName, GameObject aGrid, int aSlot, LocalizableText aText)
		{
			UIButton b = Button(aName, aGrid).At(300 * aSlot, 0);
			b.onClick.Add(new EventDelegate(() => aGrid.GetComponent<UICenterOnChild>().CenterOn(b.transform)));
			b.gameObject.AddComponent<UIDragScrollView>();
			Label(aName + "Label", b.gameObject, aText);
			return b;
		}

		static LeadPupSelect_Pup Selector(string aName, GameObject aParent, MissionSelectScreen aSelect, float aX)
		{
			LeadPupSelect_Pup s = Obj<LeadPupSelect_Pup>(aName, aParent).At(aX, -150);
			s.gameObject.AddComponent<BoxCollider>().size = new Vector3(100, 100, 1);
			s.selectParticleBurst = Particles(aName + "Burst", s.gameObject);
			s.mSelect = aSelect;
			return s;
		}
	}
}
