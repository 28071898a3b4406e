/*
 * Runs a climbing minigame in which the pup is grappled up a column of window rows, one row at a
 * time. Each row is activated in turn. When the grapple hits the active ledge, that ledge calls
 * GrappleCollided and MovePup. MovePup tweens the pup along a four-point path, and its completion
 * callback, PupMoveComplete, advances _windowIndex. It then either activates the next row or plays
 * the closing voice lines and transitions out to the LevelComplete level. Start wires the HUD and
 * begins the transition in, whose callback starts the tutorial, and isTutorialPlaying gates the
 * idle hint and every voice line until the tutorial signals completion.
 */
using UnityEngine;

using strange.extensions.mediation.impl;


public class EverestGrappleGameController : MonoBehaviour
{
	/// <summary>
	/// Overwritten in Start by the object tagged GrappleHook; the instructions read this field to
	/// drive the hook during the tutorial.
	/// </summary>
	public GameObject grappleHook;
	public Transform cannonElbowJoint;
	public GameObject pup;
	public Transform indicatorStartPosition;

	/// <summary>
	/// Climb order: index 0 is the first row activated and the camera's opening target, and
	/// _windowIndex walks forward through the array.
	/// </summary>
	public GameObject[]	windowRows;
	public GameObject chickaletta;
	/// <summary>
	/// Used as the facing and camera target once the pup has left the last row.
	/// </summary>
	public Transform lastChickalettaPos;
	private Animator chickalettaAnim;

	public EverestMiniInstructions instructions;
	public ParticleSystem pupSelectedBurst;

	protected PawPatrol_Hud mHud;
	protected PawPatrol_HudPauseContainer	mHudPauseContainer;
	/// <summary>
	/// Flipped only by TogglePause; OnApplicationPause reads it so it never toggles an already
	/// paused game back on.
	/// </summary>
	public bool mGameplayPaused;
	public PawPatrol_SoundFXPlayer	mSoundFXPlayer;
	public PawPatrol_Music			mMusic;

	/// <summary>
	/// Index of the row the pup currently stands on; it reaches windowRows.Length after the final
	/// landing.
	/// </summary>
	private int _windowIndex		= 0;
	private	PawPatrol_Transition	mTransition;
	public bool isTutorialPlaying;
	/// <summary>
	/// Set once, after the last row, to stop Update's idle hint for good.
	/// </summary>
	private bool isLevelComplete;		// for middle idle VO

	/// <summary>
	/// Counts only while neither the tutorial nor the ending is playing, and is zeroed after each
	/// hint and by ResetIdle.
	/// </summary>
	private float idleElapsed;					// elapsed idle time. after a while, play the hint to vo
	
	//===================================================================================

	private void Start()
	{
		// The player is initialised before LoadSounds registers every clip key that later
		// PlaySoundFX calls use.
		mSoundFXPlayer.init();
		LoadSounds();

		chickalettaAnim = chickaletta.GetComponentInChildren<Animator>();

		// Initialize grappling hook
		grappleHook = GameObject.FindGameObjectWithTag("GrappleHook");
		// Rows choose their ledge in Awake, which Unity runs before any Start in the scene, so the
		// row's chosen window is already set here.
		windowRows[_windowIndex].GetComponent<EverestGrappleWindowRow>().ActivateRow();

		// Only this ledge's position is used: the pup is turned toward it instantly, because time
		// and delay are both 0.
		EverestGrappleWindowLedge ledge = windowRows[_windowIndex].GetComponent<EverestGrappleWindowRow>().GetChosenWindow();

		mHud = GameObject.Find("Hud").GetComponent<PawPatrol_Hud>();
		// Both the HUD button and the resume button route to TogglePause.
		mHud.mPausePlayButton.onClick.Add(new EventDelegate(PausePlayButtonClick));

		mHudPauseContainer = GameObject.Find("HudPauseContainer").GetComponent<PawPatrol_HudPauseContainer>();
		mHudPauseContainer.resumeButton.onClick.Add(new EventDelegate(ResumeButtonClick));
		
		mTransition	= GameObject.Find("Transition").GetComponent<PawPatrol_Transition>();
		// AddOnce means TransitionInComplete runs a single time, at the end of this transition in.
		mTransition.signalTransitionComplete.AddOnce(TransitionInComplete);
		mTransition.TransitionIn();

		// position pup on lowest window ledge
		FixPupFacingDirection(pup, ledge.gameObject, 0, 0);

		// set pup anim default
		pup.GetComponentInChildren<Animation>().Play("Idle");

		// Keeps the idle timer and voice hints off from the first frame until TutorialComplete
		// clears it.
		isTutorialPlaying = true;
	}

	private void Update()
	{
		if(!isTutorialPlaying && !isLevelComplete)
		{
			idleElapsed += Time.deltaTime;

			// At 60 fps, about 900 frames pass before the hint plays. Because Time.deltaTime is 0
			// while timeScale is 0, paused time does not count.
			if(idleElapsed > 15f)
			{
				mSoundFXPlayer.PlaySoundFX("EVEREST_MINI_HINT_DRAGFINGER", true, true);
				idleElapsed = 0;
			}
		}
	}

	//------------------------------------------------------------------
	private void LoadSounds()
	{
		// load instructions
		mSoundFXPlayer.LoadAudioClipLocalizable("EVEREST_MINI_INTRO_A", "/Downtown/everest_mini_intro_A", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("EVEREST_MINI_INTRO_B", "/Downtown/everest_mini_intro_B", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("EVEREST_MINI_INTRO_C", "/Downtown/everest_mini_intro_C", 0.5f);

		mSoundFXPlayer.LoadAudioClipLocalizable("EVEREST_MINI_INSTRUCTION_A", "/Downtown/everest_mini_instruction_A", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("EVEREST_MINI_INSTRUCTION_B", "/Downtown/everest_mini_instruction_B", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("EVEREST_MINI_INSTRUCTION_C", "/Downtown/everest_mini_instruction_C", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("EVEREST_MINI_INSTRUCTION_D", "/Downtown/everest_mini_instruction_D", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("EVEREST_MINI_INSTRUCTION_E", "/Downtown/everest_mini_instruction_E", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("EVEREST_MINI_INSTRUCTION_F", "/Downtown/everest_mini_instruction_F", 0.5f);

		// The drag-finger hint key is bound to the instruction_G clip; Update and nothing else
		// plays it.
		mSoundFXPlayer.LoadAudioClipLocalizable("EVEREST_MINI_HINT_DRAGFINGER", "/Downtown/everest_mini_instruction_G", 0.5f);

		// EVEREST_MINI_ENCOURAGE_
		mSoundFXPlayer.LoadAudioClipLocalizable("EVEREST_MINI_ENCOURAGE_WAYTOSWING", "/Downtown/everest_mini_encourage_waytoswing", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("EVEREST_MINI_ENCOURAGE_NICEAIM", "/Downtown/everest_mini_encourage_niceaim", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("EVEREST_MINI_ENCOURAGE_UPWEGO", "/Downtown/everest_mini_encourage_upwego", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("EVEREST_MINI_ENCOURAGE_HAT", "/Downtown/everest_mini_encourage_hat", 0.5f);

		mSoundFXPlayer.LoadAudioClipLocalizable("EVEREST_MINI_HINT_DOTTEDLINE", "/Downtown/everest_mini_hint_dottedline", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("EVEREST_MINI_HINT_DOTTEDLINE2", "/Downtown/everest_mini_hint_dottedline2", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("EVEREST_MINI_HINT_DOTTEDLINE3", "/Downtown/everest_mini_hint_dottedline3", 0.5f);

		mSoundFXPlayer.LoadAudioClipLocalizable("EVEREST_MINI_WOOHOO", "/Downtown/everest_mini_woohoo", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("EVEREST_MINI_SAFECHICKALETTA", "/Downtown/everest_mini_safechickaletta", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("EVEREST_MINI_SAVEDCHICKALETTA", "/Downtown/everest_mini_savedchickaletta", 0.5f);
		
		// Sound effects use the non-localizable loader with resource-style paths, unlike the voice
		// lines above.
		mSoundFXPlayer.LoadAudioClip("GRAPPLE_CONNECT", "audio/fx/misc/grapple_connect", 0.5f);
		mSoundFXPlayer.LoadAudioClip("GRAPPLE_REEL_IN", "audio/fx/misc/grapple_reel_in_loop", 0.5f);
		mSoundFXPlayer.LoadAudioClip("GRAPPLE_SHOOT", "audio/fx/misc/grapple_shoot", 0.5f);
		
		mSoundFXPlayer.LoadAudioClip("WING_FLAP", "audio/fx/misc/wing_flaps", 0.5f);
	}

	// animTime 0 = no anim
	private void FixPupFacingDirection(GameObject src, GameObject target, float animTime = 2f, float delayTime = 0.5f)
	{
		// The pup is turned to y 160 when the target lies at a smaller x than src, and to y 20
		// otherwise. Only src's position is read; the rotation is always applied to pup.
		if (target.transform.position.x < src.transform.position.x)
		{
			iTween.RotateTo(pup, iTween.Hash("y", 160, "time", animTime, "delay", delayTime));
		}
		else
		{
			iTween.RotateTo(pup, iTween.Hash("y", 20, "time", animTime, "delay", delayTime));
		}
	}

	private void TransitionInComplete(bool aTransitionIn)
	{
		// adjust camera view
		GameObject lowestRow = windowRows[0];
		// Puts the camera 1.5 units below row 0, then eases it there over 5 s after a 2.5 s wait.
		float newCamY = lowestRow.transform.position.y - 1.5f;

		iTween.MoveTo(Camera.main.gameObject,
		              iTween.Hash("y", newCamY, "time", 5f, "delay", 2.5f, "easetype", iTween.EaseType.easeInOutQuad));

		// play instructions
		instructions.tutorialComplete.AddOnce(TutorialComplete);
		// TutorialComplete, registered just above, is the only place that clears
		// isTutorialPlaying.
		instructions.StartTutorial();
		isTutorialPlaying = true;
	}

	private void TransitionOutComplete(bool aTransitionIn)
	{
		// Reached from FinalVOComplete via the transition-out signal.
		PawPatrol_Globals.SwitchLevel("LevelComplete");
	}

	private void TutorialComplete()
	{
		isTutorialPlaying = false;
	}

	//---------------------------------------------------------------------
	public void GrappleCollided()
	{
		// The connect sound and camera move happen even during the tutorial; only the voice lines
		// are skipped.
		mSoundFXPlayer.PlaySoundFXOneShot("GRAPPLE_CONNECT", 1);

		// _windowIndex still points at the row being left, because it only advances in
		// PupMoveComplete, so AdjustCamera looks one row ahead.
		AdjustCamera();

		// ignore voice playing if still in the tutorial
		if(isTutorialPlaying) return;

		// do randomized encouragements
		int rand = Random.Range(0, 4);
		// The integer Random.Range excludes its upper bound, so rand is 0 to 3 and each case is
		// equally likely.
		switch(rand)
		{
		case 0:
			mSoundFXPlayer.PlaySoundFX("EVEREST_MINI_ENCOURAGE_WAYTOSWING", true, true);
			break;

		case 1:
			mSoundFXPlayer.PlaySoundFX("EVEREST_MINI_ENCOURAGE_NICEAIM", true, true);
			break;

		case 2:
			mSoundFXPlayer.PlaySoundFX("EVEREST_MINI_ENCOURAGE_UPWEGO", true, true);
			break;

		case 3:
			mSoundFXPlayer.PlaySoundFX("EVEREST_MINI_ENCOURAGE_HAT", true, true);
			break;
		}


	}

	public void GrappleMissed()
	{
		// ignore voice playing if still in the tutorial
		if(isTutorialPlaying) return;

		// do incremental hints
		int tries = grappleHook.GetComponent<EverestGrappleHook>().numTries;
		// BackToStart increments numTries before calling here. After a landing, PupMoveComplete
		// sets it to -1, so the reel-in gives 0 and skips this call, and misses then give 1, 2, 3
		// and so on. Four or more misses repeat the third line.
		switch(tries)
		{
		// hint 1: show dotted line
		case 1:
			mSoundFXPlayer.PlaySoundFX("EVEREST_MINI_HINT_DOTTEDLINE", true, true);

			// actual dotted lines is shown by the hook

			break;
		
		// hint 2
		case 2:
			mSoundFXPlayer.PlaySoundFX("EVEREST_MINI_HINT_DOTTEDLINE2", true, true);
			break;
			
		// hint 3: show target indicator
		case 3:
			// The indicator stays on until the ledge's isActive is set false, which hides it.
			windowRows[_windowIndex].GetComponent<EverestGrappleWindowRow>().GetChosenWindow().targetIndicator.SetActive(true);
			mSoundFXPlayer.PlaySoundFX("EVEREST_MINI_HINT_DOTTEDLINE3", true, true);
			break;


		default:
			mSoundFXPlayer.PlaySoundFX("EVEREST_MINI_HINT_DOTTEDLINE3", true, true);

			break;
		}
	}

	//---------------------------------------------------------------------
	//DEBUG
	private void OnDrawGizmos()
	{
		// Draws the flight path in the editor only while a move is under way; PupMoveComplete
		// clears it.
		if(_pupPath != null)
		{
			iTween.DrawPath(_pupPath);
		}
	}
	
	//------------------------------------------------------------------
	private Vector3[]	_pupPath;		// saved reference for debug drawing
	
	public void MovePup(Transform dest)
	{
		// With the pup at (0,0,0) and dest at (1,2,0), near is (0.8,1.6,-0.7). mid starts at
		// (0.9,1.8,-0.35), then becomes (1,2.3,-0.35) after the x and y adjustments below.
		Vector3 near = Vector3.Lerp(pup.transform.position, dest.position, 0.8f);
		near.z = -0.7f;
		Vector3 mid = Vector3.Lerp(near, dest.position, 0.5f);
		mid.x = dest.position.x;
		mid.y += 0.5f;             // adjust to fly upwards (starting position is higher than destination position  
		
		// Prepare path for iTween to animate
		_pupPath = new Vector3[4];
		_pupPath[0] = pup.transform.position;
		_pupPath[1] = near;
		_pupPath[2] = mid;
		_pupPath[3] = dest.position;
		
		// Tweens a plain 0 to 1 value over 2 s after a 0.5 s delay. OnPupAnimUpdate maps each
		// value onto _pupPath, and PupMoveComplete runs at the end.
		iTween.ValueTo(gameObject,
			iTween.Hash(
				"from", 0,
		        "to", 1,
		        "time", 2f,
		        "delay", 0.5f,
				"onupdatetarget",gameObject,
		        "onupdate","OnPupAnimUpdate",
				"easetype", iTween.EaseType.easeInOutExpo,
				"oncomplete", "PupMoveComplete",
		        "oncompletetarget", gameObject
				)
			);

		// adjust pup facing direction based on the next window ledge position
		if(_windowIndex + 1 < windowRows.Length)
		{
			// The new facing toward the next row's ledge starts 0.7 s in, partway through the
			// flight.
			GameObject next = windowRows[_windowIndex+1].GetComponent<EverestGrappleWindowRow>().GetChosenWindow().gameObject;
			FixPupFacingDirection(dest.gameObject, next, 2f, 0.7f);
		}
		else
		{
			FixPupFacingDirection(dest.gameObject, lastChickalettaPos.gameObject, 2f, 0.7f);
		}
	}

	// arc animation
	private void OnPupAnimUpdate(float newValue)
	{
		// PutOnPath places the pup at that fraction of the curve through the four path points.
		iTween.PutOnPath(pup, _pupPath, newValue);

		// Below 0.1 the hanging clip plays, and the flip-landing clip plays after that.
		// easeInOutExpo keeps the value low for the early part of the 2 s.
		if(newValue < 0.1f)
			pup.GetComponentInChildren<Animation>().CrossFade("GrappleHanging");
		else
			pup.GetComponentInChildren<Animation>().CrossFade("GrappleFlipLanding");
	}
	
	public void PupMoveComplete()
	{
		// Clearing the path stops the gizmo drawing.
		_pupPath = null;
		// After the increment, an index equal to windowRows.Length means the last row has been
		// climbed.
		_windowIndex++;

		// set pup anim default
		pup.GetComponentInChildren<Animation>().CrossFade("Idle");
		
		if(_windowIndex < windowRows.Length)
		{
			windowRows[_windowIndex].GetComponent<EverestGrappleWindowRow>().ActivateRow();
		}
		else
		{
			// Reuses the tutorial flag to silence GrappleCollided and GrappleMissed voice lines
			// during the ending.
			isTutorialPlaying = true;
			isLevelComplete = true;		// for middle idle vo

			// save chickaletta
			mSoundFXPlayer.PlaySoundFX("EVEREST_MINI_WOOHOO", true, true);
			mSoundFXPlayer.PlaySoundFX("EVEREST_MINI_SAFECHICKALETTA", true, false);
			mSoundFXPlayer.PlaySoundFX("EVEREST_MINI_SAVEDCHICKALETTA", true, false);
			// Once the queued lines finish, FinalVOComplete starts the transition out.
			mSoundFXPlayer.signalAudioQueueComplete.AddOnce(FinalVOComplete);

			// play burst
			pupSelectedBurst.Play();
			pup.GetComponentInChildren<Animation>().CrossFade("Shake");
			// Idle is queued to play after Shake ends.
			pup.GetComponentInChildren<Animation>().CrossFadeQueued("Idle");
		}

		// clean up
		grappleHook.GetComponent<EverestGrappleHook>().numTries = -1;
		// The hook is reeled back to the cannon after both a normal landing and the final one.
		grappleHook.GetComponent<EverestGrappleHook>().ReturnToStart();

	}

	private void FinalVOComplete()
	{
		mTransition.signalTransitionComplete.AddOnce(TransitionOutComplete);
		mTransition.TransitionOut();
	}

	private void AdjustCamera()
	{
		// Follows the same one-ahead rule as MovePup: the camera goes 1.5 below the next row, or
		// 1.5 above the final chickaletta position.
		if(_windowIndex + 1 < windowRows.Length)
		{
			GameObject newRow = windowRows[_windowIndex+1];
			float nextCamY = newRow.transform.position.y - 1.5f;
			
			iTween.MoveTo(Camera.main.gameObject,
			              iTween.Hash("y", nextCamY, "time", 1f, "delay", 1f, "easetype", iTween.EaseType.easeOutQuad));
		}
		// go to the chickaletta
		else
		{
			float nextCamY = lastChickalettaPos.position.y + 1.5f;
			iTween.MoveTo(Camera.main.gameObject,
			              iTween.Hash("y", nextCamY, "time", 1f, "delay", 1f, "easetype", iTween.EaseType.easeOutQuad));

		}
	}
	
	//---------------------------------------------------------------------
	private void TogglePause()
	{
		mGameplayPaused = !mGameplayPaused;
		// A timeScale of 0 makes Time.deltaTime 0, which also freezes Update's idle timer.
		Time.timeScale = (mGameplayPaused ? 0 : 1);

		if (mGameplayPaused)
		{
			// The sound player component is disabled as well as paused, and re-enabled before
			// Resume.
			mSoundFXPlayer.enabled	= false;

			mSoundFXPlayer.Pause();
			mMusic.Pause();
		}
		else
		{
			mSoundFXPlayer.enabled	= true;

			mSoundFXPlayer.Resume();
			mMusic.Resume();
		}		

		// The pause container is shown exactly when gameplay is paused.
		ShowHide(mGameplayPaused);
	}

	private void PausePlayButtonClick()
	{
		TogglePause();
	}

	// call freq from g.c.
	public void ResetIdle()
	{
		// External callers zero the idle timer here so the drag-finger hint waits another 15 s.
		idleElapsed = 0;
	}
	
	private void ResumeButtonClick()
	{
		TogglePause();
		
		// After resuming, the colliders of the resume and missions buttons are switched off.
		mHudPauseContainer.resumeButton.gameObject.GetComponent<BoxCollider>().enabled = false;
		mHudPauseContainer.missionsButton.gameObject.GetComponent<BoxCollider>().enabled = false; 
	}

	private void ShowHide(bool aShow)
	{
		if (aShow)
		{
			mHudPauseContainer.Show();	
		}
		else
		{
			mHudPauseContainer.Hide();
		}
	}
	
	/// <summary>
	/// Auto-pauses only when the app goes to the background, Start has already found the pause
	/// container, and the game is not already paused.
	/// </summary>
	private void OnApplicationPause(bool aPaused)
	{
		// Only auto-pause if game is dirty
		if (mHudPauseContainer != null && aPaused && !mGameplayPaused)
		{
			PausePlayButtonClick();
		}
	}
}
