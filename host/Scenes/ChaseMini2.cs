// Scene Chase_mini_activity_2: Chase's truck with the winch (dragged onto the Mayor's car), the five dash buttons
// wired to the pattern controller, the nine-slot pattern display, the Mayor and his car, and the shared parts.
// The Animator events: the truck's "ShowWinch" clip ends in EnableWinch, each of the car's pulls in AniComplete.
using UnityEngine;
using static Host.Build;

namespace Host
{
	[Scene("Chase_mini_activity_2")]
	public static class ChaseMini2Builder
	{
		// button_k's colour: the pattern controller lights glow v on button_3, _0, _2, _1, _4 for v = 0..4.
		static readonly chaseDashButtonColor[] Colors = { chaseDashButtonColor.GREEN, chaseDashButtonColor.YELLOW,
			chaseDashButtonColor.RED, chaseDashButtonColor.BLUE, chaseDashButtonColor.ORANGE };

		public static void Build()
		{
			GameObject root = MiniCommon.Shared(new Vector3(9.1f, 3.98f, -12.06f));
			ChaseMini2_Controller game = Obj<ChaseMini2_Controller>("ChaseMini2");
			PawPatrol_SoundFXPlayer voice = game.mSoundFXPlayer = SoundFX(game.gameObject);

			// Built before the pattern controller, so the slots start before it hides their display.
			GameObject display = Obj("PatternDisplay");
			ChasePatternSampleButton[] slots = new ChasePatternSampleButton[ChaseMini2_PatternController.PATTERN_LENGTH];
			for (int i = 0; i < slots.Length; i++)
			{
				slots[i] = Obj<ChasePatternSampleButton>("Slot" + i, display);
				slots[i].gameObject.AddComponent<MeshRenderer>();
				slots[i].buttonMaterials = new Material[6];
				for (int m = 0; m < 6; m++) slots[i].buttonMaterials[m] = new Material { name = ((chaseDashButtonColor)m).ToString() };
				Particles("PatternButtonHighlightPrefab", slots[i].gameObject).gameObject.AddComponent<MeshRenderer>();
				Particles("ButtonParticleBurst", slots[i].gameObject);
			}

			ChaseMini2_PatternController pattern = root.AddComponent<ChaseMini2_PatternController>();
			pattern.mPatternDisplay = slots;
			pattern.mSoundFXPlayer = voice;
			pattern.mCorrectButtonSound = new AudioClip("dash_correct", 0.3f);
			pattern.mWrongButtonSound = new AudioClip("dash_wrong", 0.3f);
			Audio(root).playOnAwake = false;

			GameObject dash = Obj<ChaseMini2_Dash>("Dash", root).gameObject;
			for (int k = 0; k < Colors.Length; k++)
			{
				chaseDashButtonColor c = Colors[k];
				UIButton b = Button("button_" + k, dash, () => pattern.ButtonPressed(c));
				// On the dashboard, in a row before the cockpit view (the camera's last path point, turned to +x and down).
				b.transform.position = new Vector3(2.5f, 1.25f, -2.5f + 0.3f * (k - 2));
				b.GetComponent<BoxCollider>().size = Vector3.one * 0.25f;
				b.gameObject.AddComponent<MeshRenderer>();
				b.gameObject.AddComponent<ChaseMini2DashButton>().buttonColor = c;
				Obj("Glow", b.gameObject, false);
			}
			GameObject lights = Obj("TruckLights");
			Obj("Light", lights);

			ChaseMini2_Chase chase = Obj<ChaseMini2_Chase>("Chase", root);
			chase.transform.position = new Vector3(8, 1, 0);
			foreach (string c in new[] { "Truck_Idle", "Truck_Operate_Dash", "Truck_Towing_Idle", "Truck_Celebration", "Truck_Tale_Wag" })
				Clip(chase.gameObject, c, 1f);
			ChaseMini2_CamController cam = pattern.mCamController = root.transform.Find("Main Camera").gameObject.AddComponent<ChaseMini2_CamController>();
			cam.mChasePup = chase.gameObject;
			iTweenPath path = Obj<iTweenPath>("PanCockpitPath");
			path.pathName = "panCockpit";
			path.nodes.Add(new Vector3(1.63f, 1.87f, -3.178f));
			path.nodes.Add(new Vector3(1.2f, 2f, -2.5f));

			ChaseMini2_Mayor mayor = Obj<ChaseMini2_Mayor>("Mayor", root);
			mayor.mMayorNormal = Obj<Animator>("MayorNormal", mayor.gameObject);
			mayor.mMayorSmiling = Obj<Animator>("MayorSmiling", mayor.gameObject, false);
			Audio(mayor.gameObject, "car_engine", 2f).playOnAwake = false;
			ChaseMini2_MayorCar car = Obj<ChaseMini2_MayorCar>("MayorCar", root);
			car.transform.position = new Vector3(3, 1, -2);
			for (int i = 1; i <= 3; i++) State(car.gameObject, "chaseMini_2_mayorCarPull_" + i, 2f, "AniComplete");
			Audio(car.gameObject, "car_pull", 2f).playOnAwake = false;
			car.mSnowParticles = Obj("SnowParticles", car.gameObject, false);

			// The winch rests on the truck; the drop target sits on the car, both facing the winch camera.
			GameObject truck = Obj("ChaseTruckContainer");
			truck.transform.position = new Vector3(8.2f, 2.2f, -2.2f);
			State(Obj<ChaseMini2_Truck>("ChaseTruck", truck).gameObject, "ShowWinch", 1f, "EnableWinch", "ShowWinch");
			ChaseMini2_Winch winch = Obj<ChaseMini2_Winch>("WinchContainer", root);
			winch.transform.position = new Vector3(6.2f, 2.2f, -2.5f);
			winch.gameObject.AddComponent<UIDragObject>();
			Audio(winch.gameObject, "winch_click", 0.5f).playOnAwake = false;
			winch.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.3f);
			winch.gameObject.AddComponent<Rigidbody>().isKinematic = true;
			Obj<MeshRenderer>("WinchMesh", winch.gameObject);
			GameObject target = Obj("WinchDropTarget");
			target.transform.position = new Vector3(4.3f, 2.2f, -3.1f);
			target.AddComponent<BoxCollider>().isTrigger = true;
			Particles("WinchBurst", target).loop = false;

			ChaseMini2_TutorialHand hand = Obj<ChaseMini2_TutorialHand>("TutorialHand");
			hand.handCursor = Obj<TutorialHand>("Hand", hand.gameObject);
			hand.handCursor.gameObject.AddComponent<UISprite>();
			hand.handCursor.gameObject.AddComponent<TweenAlpha>();
		}
	}
}
