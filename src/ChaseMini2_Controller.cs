/*
 * Runs the scene's flow. Start looks up scene objects by name, wires the HUD pause and resume
 * buttons and the pattern controller's signals, registers the voice clips, and then calls
 * BeginGame. From there each step begins when the previous one reports back: the opening voice
 * queue finishing shows the winch, the truck's winch-attached signal hands play to the pattern
 * controller, each round-complete signal pulls the mayor's car one step, and the game-completed
 * signal runs the last pull and the celebration. Pausing is shared state: mGameplayPaused,
 * Time.timeScale and the enabled flag on the sound player all change together in TogglePause.
 */
using UnityEngine;

public class ChaseMini2_Controller : MonoBehaviour
{
	public bool mGameplayPaused = false;
	public PawPatrol_SoundFXPlayer mSoundFXPlayer;
	public PawPatrol_Music mMusic;
	protected PawPatrol_Hud mHud;
	protected ChaseMini2_Truck mTruck;
	protected PawPatrol_HudPauseContainer mHudPauseContainer;
	protected PawPatrol_Transition mTransition;
	protected ChaseMini2_Chase mChase;
	protected ChaseMini2_MayorCar mMayorCar;
	protected GameObject _root;
	protected ChaseMini2_PatternController _patternController;
	protected ChaseMini2_CamController _camController;
	
	/// <summary>
	/// Counts scaled seconds since the last idle prompt. It only grows in Update while the winch is
	/// waiting to be dragged.
	/// </summary>
	private float idleElapsed = 0f;
	/// <summary>
	/// Starts true, so no idle prompt can play before the drag-winch voice line has finished.
	/// </summary>
	private bool isWaitingForDragWinchVO = true;
	/// <summary>
	/// Set once by WinchAttached, which stops the idle prompts for the rest of the scene.
	/// </summary>
	private bool isWinchActivityComplete = false;
	private ChaseMini2_Mayor mMayor;
	
	//==========================================================================
	// Initialization
	//==========================================================================
	void Start()
	{
		// Pins the frame rate, so the per-frame Time.deltaTime steps in Update stay near 1/60 s.
		Application.targetFrameRate = 60;
		
		// Kept because the camera, chase, mayor, mayor-car and music components are all looked up
		// beneath Root. Each of them must be a child of Root, or the lookup returns null.
		_root = GameObject.Find("Root");
		mHudPauseContainer = GameObject.Find("HudPauseContainer").GetComponent<PawPatrol_HudPauseContainer>();
		// The resume button is wired to the same toggle as the HUD button, so it flips the pause
		// state back rather than forcing it off.
		mHudPauseContainer.resumeButton.onClick.Add(new EventDelegate(ResumeButtonClick));
		
		mHud = GameObject.Find("Hud").GetComponent<PawPatrol_Hud>();
		mTransition = GameObject.Find("Transition").GetComponent<PawPatrol_Transition>();
		mTransition.TransitionIn();
		
		mTruck = GameObject.Find("ChaseTruckContainer").GetComponentInChildren<ChaseMini2_Truck>();
		
		_patternController = _root.GetComponent<ChaseMini2_PatternController>();
		_patternController.patternRoundCompleteSignal.AddListener(PatternRoundComplete);
		_patternController.correctButtonPressedSignal.AddListener(CorrectButtonPressed);
		
		_camController = _root.GetComponentInChildren<ChaseMini2_CamController>();
		// Stores the camera's chase position before AttachWinchView in BeginGame moves the camera
		// away.
		_camController.SaveChasePosition();
		
		mChase = _root.GetComponentInChildren<ChaseMini2_Chase>();
		mMayor = _root.GetComponentInChildren<ChaseMini2_Mayor>();
		mMayorCar = _root.GetComponentInChildren<ChaseMini2_MayorCar>();
		
		mMusic = _root.GetComponentInChildren<PawPatrol_Music>();
		// The music reference is handed to the sound player before init, and the clips are
		// registered only after init, so the sound player is set up before it is filled.
		mSoundFXPlayer.mBGMusic = mMusic;
		mSoundFXPlayer.init();
		LoadSoundFX();
		
		SetupHud();
		BeginGame();
	}
	
	/// <summary>
	/// Each key string registered here is the name passed to PlaySoundFX in this class and in the
	/// pattern controller. That controller builds keys such as CHASE_MINI2_ plus a color enum name
	/// plus _LEAD, so these keys must match those names exactly.
	/// </summary>
	void LoadSoundFX()
	{
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_INTRO_A", "/Downtown/chase_mini2_intro_A", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_INTRO_B", "/Downtown/chase_mini2_intro_B", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_INTRO_C", "/Downtown/chase_mini2_intro_C", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_DRAGWINCH", "/Downtown/chase_mini2_dragwinch", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_IDLE", "/Downtown/chase_mini2_idle", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_INTRO_PART2A", "/Downtown/chase_mini2_intro_part2A", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_INTRO_PART2B", "/Downtown/chase_mini2_intro_part2B", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_INTRO_PART2C", "/Downtown/chase_mini2_intro_part2C", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_BLUE_LEAD", "/Downtown/chase_mini2_blue_lead", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_GREEN_LEAD", "/Downtown/chase_mini2_green_lead", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_RED_LEAD", "/Downtown/chase_mini2_red_lead", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_YELLOW_LEAD", "/Downtown/chase_mini2_yellow_lead", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_ORANGE_LEAD", "/Downtown/chase_mini2_orange_lead", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_PURPLE_LEAD", "/Downtown/chase_mini2_purple_lead", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_BLUE", "/Downtown/chase_mini2_blue", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_GREEN", "/Downtown/chase_mini2_green", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_RED", "/Downtown/chase_mini2_red", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_YELLOW", "/Downtown/chase_mini2_yellow", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_ORANGE", "/Downtown/chase_mini2_orange", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_PURPLE", "/Downtown/chase_mini2_purple", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_NEXTCOLOR1", "/Downtown/chase_mini2_nextcolor1", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_NEXTCOLOR2", "/Downtown/chase_mini2_nextcolor2", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_NEXTCOLOR3", "/Downtown/chase_mini2_nextcolor3", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_TAPNEXT_SINGLE", "/Downtown/chase_mini2_tapnext_single", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_TAPNEXT_MULTIPLE", "/Downtown/chase_mini2_tapnext_multiple", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_ENCOURAGE_GREATWORK", "/Downtown/chase_mini2_encourage_greatwork", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_ENCOURAGE_PAWSOME", "/Downtown/chase_mini2_encourage_pawsome", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_HINT_WRONGCOLOR", "/Downtown/chase_mini2_hint_wrongcolor", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_HINT_OOPS", "/Downtown/chase_mini2_hint_oops", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_HINT_PATTERN_LEADING", "/Downtown/chase_mini2_hint_pattern_leading", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_HINT_BUTTONWENEED", "/Downtown/chase_mini2_hint_buttonweneed", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_HINT_BUTTONWENEED_ALT", "/Downtown/chase_mini2_hint_buttonweneed_ALT", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_HINT_BUTTONWENEED_ALT2", "/Downtown/chase_mini2_hint_buttonweneed_ALT2", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_HINT_TAPIT", "/Downtown/chase_mini2_hint_tapit", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_CUTSCENE_PROGRESS", "/Downtown/chase_mini2_cutscene_progress", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_CUTSCENE_HEAVEHO", "/Downtown/chase_mini2_cutscene_heaveho", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_CUTSCENE_OUTSNOWBANK", "/Downtown/chase_mini2_cutscene_outsnowbank", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_CUTSCENE_SAVEDMAYOR", "/Downtown/chase_mini2_cutscene_savedmayor", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_MINI2_CONCLUSION", "/Downtown/chase_mini2_conclusion", 0.5f);
	}
	
	void SetupHud()
	{
		mHud.mPausePlayButton.onClick.Add(new EventDelegate(PausePlayButtonClick));
	}
	
	void TogglePause()
	{
		mGameplayPaused = !mGameplayPaused;
		// A time scale of 0 also makes Time.deltaTime 0. The idle timers here and in the pattern
		// controller therefore stop counting while paused.
		Time.timeScale = mGameplayPaused ? 0 : 1;
		
		if (mGameplayPaused)
		{
			// Disabling the component stops Unity from calling its update methods while paused. It
			// is re-enabled before Resume.
			mSoundFXPlayer.enabled = false;
			mSoundFXPlayer.Pause();
			mMusic.Pause();
		}
		else
		{
			mSoundFXPlayer.enabled = true;
			mSoundFXPlayer.Resume();
			mMusic.Resume();
		}
		
		ShowHide(mGameplayPaused);
	}
	
	void PausePlayButtonClick()
	{
		TogglePause();
	}
	
	void Update()
	{
		// Escape also covers the Android back button in Unity, so the hardware button toggles
		// pause as well.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			TogglePause();
		}
		
		// isWaitingForDragWinchVO starts true and only turns false once the drag-winch VO finishes, so
		// idle prompts start only after that VO and stop once the winch is attached.
		if (!isWaitingForDragWinchVO && !isWinchActivityComplete)
		{
			idleElapsed += Time.deltaTime;
			// With deltaTime near 1/60 s, the prompt fires on the first frame past 15 s, around
			// frame 901. The timer then restarts from 0, so the prompt repeats about every 15 s
			// until the winch is attached.
			if (idleElapsed > 15)
			{
				mSoundFXPlayer.PlaySoundFX("CHASE_MINI2_IDLE");
				mTruck.ShowWinchTutorial();
				idleElapsed = 0;
			}
		}
	}

	void ResumeButtonClick()
	{
		TogglePause();
		// NGUI buttons take taps through their BoxCollider. Switching the colliders off stops the
		// hidden pause panel from reacting to further taps.
		mHudPauseContainer.resumeButton.gameObject.GetComponent<BoxCollider>().enabled = false;
		mHudPauseContainer.missionsButton.gameObject.GetComponent<BoxCollider>().enabled = false;
	}

	void ShowHide(bool aShow)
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
	
	//==========================================================================
	// Game functions
	//==========================================================================
	protected virtual void BeginGame()
	{
		// Registered once, so the completion sequence runs a single time even if the signal is
		// dispatched again.
		_patternController.miniGameCompletedSignal.AddOnce(MiniGameCompleted);
		
		// Bring winch in from the top
		_camController.AttachWinchView();
		
		// Play opening VO
		iTween.MoveTo(gameObject, iTween.Hash("time", 1, "oncomplete", "PlayOpeningVO"));
	}
	/// <summary>
	/// Invoked by name through iTween's oncomplete about one second after BeginGame. Renaming it
	/// breaks that call without any compile error. The tween gives only a time and a callback, so
	/// it serves purely as a delay.
	/// </summary>
	void PlayOpeningVO()
	{
		mSoundFXPlayer.PlaySoundFX("CHASE_MINI2_INTRO_A");
		mSoundFXPlayer.PlaySoundFX("CHASE_MINI2_INTRO_B", true);
		mSoundFXPlayer.PlaySoundFX("CHASE_MINI2_INTRO_C", true);
		// AddOnce means ShowWinch runs only for the first time the audio queue completes, after
		// the three intro clips.
		mSoundFXPlayer.signalAudioQueueComplete.AddOnce(ShowWinch);
		
		// Start idling
		mMayor.StartEngine();
	}
	
	void ShowWinch()
	{
		mSoundFXPlayer.PlaySoundFX("CHASE_MINI2_DRAGWINCH");
		// Added with AddListener rather than AddOnce, so it stays subscribed. Any later queue
		// completion sets the flag false again, which changes nothing once it is already false.
		mSoundFXPlayer.signalAudioQueueComplete.AddListener(DelayVOComplete);
		
		// Bring winch in from front of truck
		mTruck.ShowWinch();
		// The truck's signal is the only path into WinchAttached and from there into the pattern
		// game.
		mTruck.winchAttachedSignal.AddOnce(WinchAttached);
	}
	void DelayVOComplete()
	{
		isWaitingForDragWinchVO = false;
	}
	
	void WinchAttached()
	{
		isWinchActivityComplete = true;
		
		// Play pattern VO
		iTween.MoveTo(gameObject, iTween.Hash("time", 1, "oncomplete", "BeginPatternGame"));
		// Reparenting the winch under the mayor's car makes it follow the car's pull animations
		// from here on.
		GameObject.Find("WinchContainer").transform.parent = GameObject.Find("MayorCar").transform;
		
		mSoundFXPlayer.PlaySoundFX("CHASE_MINI2_ENCOURAGE_PAWSOME", true, true);
	}
	
	void BeginPatternGame()
	{
		// The pattern controller plays its introduction voice lines only on its first BeginGame
		// call. It calls BeginGame itself for each later round.
		_patternController.BeginGame();
		_camController.DashView();
	}
	
	void CorrectButtonPressed()
	{
	}
	
	void PatternRoundComplete()
	{
		// Runs only for rounds that do not finish the game. With three rounds required, the
		// pattern controller dispatches this signal twice, so the car plays pull steps 1 and 2
		// here and step 3 in MiniGameCompleted.
		_camController.WinchView();
		mChase.OperateDash();
		PullInWinch();
	}
	
	void PullInWinch()
	{
		// Mayor pulls in winch
		mMayorCar.PlayNextAnimation();
		
		// Mayor
		mMayor.LookBack();
	}
	
	void MiniGameCompleted()
	{
		mTruck.ShowTruckLights(true);
		_camController.SceneCompleteView();
		mChase.OperateDash();
		mMayor.Celebrate();
		mMayorCar.PlayNextAnimation();
		// This subscription is made after PlayNextAnimation. It relies on the car dispatching
		// aniCompleteSignal later, when its animation calls AniComplete, and not during
		// PlayNextAnimation itself.
		mMayorCar.aniCompleteSignal.AddOnce(FinalPullInAniComplete);
	}
	
	void FinalPullInAniComplete()
	{
		// Chase pose happy
		mChase.Celebrate();
		// Searches under Root each time it runs, rather than using a cached field.
		GameObject.Find("Root").GetComponentInChildren<ChaseMini2_Winch>().WinchReleased();
	}
	
	//==========================================================================
	// Public functions
	//==========================================================================
	public bool BackgroundMusicIsPlaying()
	{
		// Reports only the music player's background source. Sound effects and voice lines are not
		// counted.
		return mMusic.mBackgroundMusicSource.isPlaying;
	}
	
	void OnApplicationPause(bool aPaused)
	{
		// Pauses when the app goes to the background, unless the game is already paused.
		if (mHudPauseContainer != null && aPaused && !mGameplayPaused)
		{
			// Skipped when already paused, because the toggle would otherwise unpause the game
			// while the app goes to the background. The null check covers a call that arrives
			// before Start has found the pause container.
			PausePlayButtonClick();
		}
	}
}
