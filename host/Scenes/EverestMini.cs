// Scene Everest_mini_activity: Everest with the grapple cannon, the hook, three window rows of one ledge each, the
// tutorial (hand, skip button), the aiming area under its UI camera and the shared parts.
// "Aim0".."Aim2" are input marks, not scene objects: where a finger dragging back from Everest lets go to hit each row.
using UnityEngine;
using static Host.Build;

namespace Host
{
	[Scene("Everest_mini_activity")]
	public static class EverestMiniBuilder
	{
		public static void Build()
		{
			GameObject root = MiniCommon.Shared(new Vector3(0, -3, -10));
			// Rows 3 units apart, one ledge each, alternating sides; made first, so each ledge's Start (which makes it
			// inactive) runs before the controller's Start activates row 0.
			GameObject[] rows = new GameObject[3];
			for (int i = 0; i < rows.Length; i++)
			{
				rows[i] = Obj<EverestGrappleWindowRow>("Row" + i).gameObject;
				rows[i].transform.position = new Vector3(0, 3 + 3 * i, 0);   // the camera rises to each row
				EverestGrappleWindowLedge ledge = Obj<EverestGrappleWindowLedge>("Ledge" + i, rows[i]);
				ledge.transform.position = new Vector3(i % 2 == 0 ? -1.5f : 1.5f, 3 + 3 * i, 0);
				BoxCollider box = ledge.gameObject.AddComponent<BoxCollider>();
				box.isTrigger = true;
				box.size = new Vector3(2, 0.6f, 1);
				ledge.everestPlacement = Obj("Placement", ledge.gameObject).transform;
				ledge.everestPlacement.localPosition = new Vector3(0, 0.2f, 0);
				ledge.targetIndicator = Obj("TargetIndicator" + i, ledge.gameObject);
				ledge.grappleLocations = new[] { Obj("GrapplePoint", ledge.gameObject).transform };
				ledge.grappleLocations[0].localPosition = new Vector3(0, 0.3f, 0);
			}

			EverestGrappleGameController game = Obj<EverestGrappleGameController>("EverestGame");
			game.tag = "GameController";
			game.windowRows = rows;
			game.mSoundFXPlayer = SoundFX(game.gameObject);
			game.mMusic = root.transform.Find("Music").GetComponent<PawPatrol_Music>();
			game.pupSelectedBurst = Particles("PupBurst", game.gameObject);

			// Everest (the "Player" the aim must start on) with the cannon; the hook rests in the cannon's mouth.
			GameObject pup = game.pup = Obj("Everest");
			pup.tag = "Player";
			pup.AddComponent<BoxCollider>().size = new Vector3(1, 1, 2);
			GameObject mesh = Obj("Mesh", pup);
			foreach (string c in new[] { "Idle", "GrappleHanging", "GrappleFlipLanding", "Shake", "GrappleAimIdle" })
				Clip(mesh, c, 1f);
			GameObject cannon = Obj("Cannon", pup);
			Animator cannonAnimator = cannon.AddComponent<Animator>();
			game.cannonElbowJoint = Obj("Elbow", cannon).transform;
			game.indicatorStartPosition = Obj("CannonMouth", cannon).transform;
			game.indicatorStartPosition.localPosition = new Vector3(0, 0.8f, 0);
			pup.transform.position = new Vector3(0, -1, 0);

			EverestGrappleHook hook = Obj<EverestGrappleHook>("GrappleHook");
			hook.tag = "GrappleHook";
			hook.startingPos = game.indicatorStartPosition;
			hook.particles = Particles("HookParticles", hook.gameObject);
			hook.cannonAnimator = cannonAnimator;
			hook.gameObject.AddComponent<Rigidbody>();
			hook.gameObject.AddComponent<BoxCollider>().size = Vector3.one * 0.3f;

			game.chickaletta = Obj("Chickaletta");
			game.lastChickalettaPos = Obj("ChickalettaSpot").transform;
			game.lastChickalettaPos.position = new Vector3(1.5f, 11.5f, 0);
			float[,] aims = { { 0.457f, -2.212f }, { -2.646f, 2.395f }, { 2.646f, 5.395f } };
			for (int i = 0; i < 3; i++) Obj("Aim" + i).transform.position = new Vector3(aims[i, 0], aims[i, 1], 0);

			// The tutorial is a UI root of its own (it wakes after the game controller, which it looks up).
			EverestMiniInstructions tutorial = game.instructions = UIRoot("Instructions", new Vector3(0, 2000, 0)).AddComponent<EverestMiniInstructions>();
			tutorial.handCursor = Obj<TutorialHand>("Hand", tutorial.gameObject);
			tutorial.handCursor.gameObject.AddComponent<UISprite>();
			tutorial.handCursor.gameObject.AddComponent<TweenAlpha>();
			tutorial.skipButton = Button("SkipButton", tutorial.gameObject, tutorial.SkipTutorial).At(430, 320).gameObject;

			// The aiming area: a full-screen collider on the UI layer before a UI camera that maps the screen 1:1 onto the world
			// at z 0; a touch on Everest lands on it.
			Camera ui = Obj<Camera>("UICamera");
			ui.gameObject.layer = UI;
			ui.cullingMask = 1 << UI;
			ui.depth = 1;
			ui.transform.position = new Vector3(100, 0, -10);
			DragIndicator aim = Obj<DragIndicator>("AimArea", ui.gameObject);
			aim.transform.position = new Vector3(100, 0, 0.05f);
			aim.gameObject.AddComponent<BoxCollider>().size = new Vector3(100, 100, 0.1f);
			aim.dragIndicator = Obj("DragArrow", ui.gameObject, false);
		}
	}
}
