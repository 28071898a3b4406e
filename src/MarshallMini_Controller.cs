/*
 * Runs the Marshall mini game. On start it finds scene objects, builds one shared Hashtable of
 * them that each component and state receives through Constructor, queues the intro lines and
 * enters the screen wipe. States then move control through the Enter methods, and SegmentComplete
 * steps through mLevelSegments until it runs out, then switches to the completion state with the
 * level-complete music. The class also handles pausing, which freezes time and audio and shows the
 * pause panel, and it shows or hides the water cannon pack by changing render layers.
 */
using UnityEngine;
using System.Collections;

public class MarshallMini_Controller : Controller
{
	/// <summary>
	/// Records which state was last entered, so other code can query it through
	/// GetMarshallMiniStateType without touching the state objects.
	/// </summary>
	public enum MarshallMiniStateType
	{
		ScreenWipeIn,
		SprayingWater,
		PackOpening,
		PackClosing,
		WalkingToSegment,
		CorrectTree,
		IncorrectTree,
		GameCompleted
	}

	public MarshallMini_LevelSegment[] 	mLevelSegments;
	public MarshallMini_WaterCanon 		mWaterCanon;
	public ParticleSystem				mEndParticles;

	public Vector3						lookAt;

	public AudioClip					mLevelCompleteMusic;

	public PawPatrol_SoundFXPlayer	mSoundFXPlayer;

	protected MarshallMini_SprayingWater mSprayingWater;
	protected MarshallMini_WalkingToSegment	mWalkingToSegment;
	protected MarshallMini_GameCompleted mGameCompleted;
	protected MarshallMini_ScreenWipeIn mScreenWipeIn;
	protected MarshallMini_PackOpening mPackOpening;
	protected MarshallMini_PackClosing mPackClosing;

	protected LeadPup				mLeadPup;
	protected GameObject 			mRoot;
	protected PawPatrol_Hud			mHud;
	protected PawPatrolCamera		mCamera;
	/// <summary>
	/// Shared dependency table handed to each Constructor. Level segments also write their own
	/// entry under level_segment, so the table changes while segments are built.
	/// </summary>
	protected Hashtable				mStandardConstructor;
	protected PawPatrol_Transition  mTransition;

	private PawPatrol_Music			mMusic;

	public Collider					mFrontWallStop;

	public MarshallMini_LevelSegment mCurrentLevelSegment;
	/// <summary>
	/// Starts at -1 in StartLevel, so the first SegmentComplete call, made when the screen wipe
	/// finishes, selects segment 0.
	/// </summary>
	private int						mCurrentLevelSegmentIndex;
	private MarshallMiniStateType 	_stateType;


	protected PawPatrol_HudPauseContainer mHudPauseContainer;
	public bool mGameplayPaused = false;



	protected override void OnStart()
	{
		base.OnStart();
		Application.targetFrameRate = 60;

		// Hiding the cannon first keeps the pack invisible until OpenPack moves it back to the
		// character layer.
		HidePack();

		mLeadPup = GameObject.Find("LeadPup").GetComponent<LeadPup>();
		mLeadPup.mSpeedParticles.Stop();

		mRoot = GameObject.Find("Root");

		mHudPauseContainer = GameObject.Find("HudPauseContainer").GetComponent<PawPatrol_HudPauseContainer>();
		mHudPauseContainer.resumeButton.onClick.Add(new EventDelegate(ResumeButtonClick));

		mHud = GameObject.Find("Hud").GetComponent<PawPatrol_Hud>();
		mTransition = GameObject.Find("Transition").GetComponent<PawPatrol_Transition>();

		mCamera = mRoot.GetComponentInChildren<PawPatrolCamera>();

		mMusic = mRoot.GetComponentInChildren<PawPatrol_Music>();

		// All entries must be in place before the Constructor calls below, because those calls
		// read them out of the table.
		mStandardConstructor = new Hashtable();
		mStandardConstructor.Add("camera", mCamera);
		mStandardConstructor.Add("background_music", mMusic);
		mStandardConstructor.Add("leadPup", mLeadPup);
		mStandardConstructor.Add("root", mRoot);
		mStandardConstructor.Add("hud", mHud);
		mStandardConstructor.Add("marshallmini_controller", this);
		mStandardConstructor.Add("transition", mTransition);		
		mStandardConstructor.Add("soundFX", mSoundFXPlayer);

		// The lead pup, sound player and cannon are built before LoadSounds and the segments.
		// StartLevel runs last, so its states receive a fully built table.
		mLeadPup.Constructor(mStandardConstructor);
		mSoundFXPlayer.Constructor(mStandardConstructor);
		mWaterCanon.Constructor(mStandardConstructor);

		SetCameraTarget(mLeadPup.gameObject.transform);

		LoadSounds();
		SetupLevelSegments();
		SetupHud();
		// Queued in order; the true flag queues rather than interrupts, giving the four
		// intro lines one after another.
		mSoundFXPlayer.PlaySoundFX("intro_1", true, false );
		mSoundFXPlayer.PlaySoundFX("intro_2", true, false );
		mSoundFXPlayer.PlaySoundFX("intro_3", true, false );
		mSoundFXPlayer.PlaySoundFX("intro_4", true, false );
		StartLevel();
	}

	void LoadSounds()
	{
		mSoundFXPlayer.LoadAudioClipLocalizable("intro_1", "/Marshall/marshall_mini_intro_storm", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("intro_2", "/Marshall/marshall_mini_intro_trainstuck", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("intro_3", "/Marshall/marshall_mini_intro_usehose", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("intro_4", "/Marshall/marshall_mini_intro_drag", 0.5f);

		// Several clips share one key such as "hint" or "good"; the player keeps all
		// variants for that key.
		mSoundFXPlayer.LoadAudioClipLocalizable("hint", "/Marshall/marshall_mini_intro_usehose", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("hint", "/Marshall/marshall_mini_drag_hint", 0.5f);

		mSoundFXPlayer.LoadAudioClipLocalizable("good", "/Marshall/marshall_mini_dragupanddown_alt", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("good", "/Marshall/marshall_mini_doyourbest", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("good", "/Marshall/marshall_mini_hosingaround", 0.5f);

		mSoundFXPlayer.LoadAudioClipLocalizable("segment_complete", "/Marshall/marshall_mini_morerocks", 0.5f);
			
		mSoundFXPlayer.LoadAudioClipLocalizable("complete", "/Marshall/marshall_mini_success", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("complete_alt", "/Marshall/marshall_mini_success_alt", 0.5f);
		mSoundFXPlayer.LoadAudioClip("skid", "audio/fx/footsteps_impacts/skid_generic", 0.5f);
		mSoundFXPlayer.LoadAudioClip("spray", "audio/fx/train/water_spray_loop", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("complete_ryder", "/Ryder/ryder_missiongreeting_pawonaroll", 0.5f);
	}

	void SetupLevelSegments()
	{
		// Each segment writes itself into the level_segment entry before constructing its
		// boulders, so the boulders pick up their own segment.
		for(int i = 0; i < mLevelSegments.Length; i++)
		{
			mLevelSegments[i].Constructor(mStandardConstructor);
		}
	}

	void SetupHud()
	{
		mHud.mPausePlayButton.onClick.Add(new EventDelegate(PausePlayButtonClick));
	}

	/// <summary>
	/// Each call flips the flag, so pausing and pausing again returns to play. A time scale of 0
	/// stops time-scaled motion and waits. The sound player component is disabled as well as
	/// paused, and both the sound player and the music resume when unpaused.
	/// </summary>
	void TogglePause()
	{
		mGameplayPaused = !mGameplayPaused;
		Time.timeScale = mGameplayPaused ? 0 : 1;

		if(mGameplayPaused)
		{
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
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			TogglePause();
		}
	}

	/// <summary>
	/// After resuming, the panel's resume and missions buttons stop taking touches because their
	/// box colliders are turned off.
	/// </summary>
	void ResumeButtonClick()
	{
		TogglePause();

		mHudPauseContainer.resumeButton.gameObject.GetComponent<BoxCollider>().enabled = false;
		mHudPauseContainer.missionsButton.gameObject.GetComponent<BoxCollider>().enabled = false;
	}

	void ShowHide(bool aShow)
	{
		if(aShow)
		{
			mHudPauseContainer.Show();
		}
		else
		{
			mHudPauseContainer.Hide();
		}
	}

	/// <summary>
	/// Each state object is created and constructed once here and reused by the Enter methods, so a
	/// state's own fields keep their values between visits.
	/// </summary>
	protected virtual void StartLevel()
	{
		mWalkingToSegment = ScriptableObject.CreateInstance<MarshallMini_WalkingToSegment>();
		mWalkingToSegment.Constructor(mStandardConstructor);

		mScreenWipeIn = ScriptableObject.CreateInstance<MarshallMini_ScreenWipeIn>();
		mScreenWipeIn.Constructor(mStandardConstructor);

		mSprayingWater = ScriptableObject.CreateInstance<MarshallMini_SprayingWater>();
		mSprayingWater.Constructor(mStandardConstructor);

		mGameCompleted = ScriptableObject.CreateInstance<MarshallMini_GameCompleted>();
		mGameCompleted.Constructor(mStandardConstructor);

		mPackClosing = ScriptableObject.CreateInstance<MarshallMini_PackClosing>();
		mPackClosing.Constructor(mStandardConstructor);

		mPackOpening = ScriptableObject.CreateInstance<MarshallMini_PackOpening>();
		mPackOpening.Constructor(mStandardConstructor);

		mCurrentLevelSegmentIndex = -1;
		EnterScreenWipeIn();
	}

	public void EnterGameplayState()
	{
	}

	public void EnterScreenWipeIn()
	{
		_stateType = MarshallMiniStateType.ScreenWipeIn;
		mStateController.ChangeState(mScreenWipeIn);
	}

	public void EnterSprayingWater()
	{
		_stateType = MarshallMiniStateType.SprayingWater;
		mStateController.ChangeState(mSprayingWater);
	}

	public void EnterWalkingToSegment()
	{
		_stateType = MarshallMiniStateType.WalkingToSegment;
		mStateController.ChangeState(mWalkingToSegment);
	}

	public void EnterMiniGameComplete()
	{
		_stateType = MarshallMiniStateType.GameCompleted;
		mStateController.ChangeState(mGameCompleted);
	}

	public void EnterPackOpening()
	{
		_stateType = MarshallMiniStateType.PackOpening;
		mStateController.ChangeState(mPackOpening);
	}

	public void EnterPackClosing()
	{
		_stateType = MarshallMiniStateType.PackClosing;
		mStateController.ChangeState(mPackClosing);
	}

	/// <summary>
	/// Example with three segments: the wipe calls this at index -1, giving 0. Each pack closing
	/// then gives 1 and 2. The fourth call reaches 3, which equals Length, so the completion state
	/// starts instead.
	/// </summary>
	public void SegmentComplete()
	{
		mCurrentLevelSegmentIndex++;
		if(mCurrentLevelSegmentIndex < mLevelSegments.Length)
		{
			mCurrentLevelSegment = mLevelSegments[mCurrentLevelSegmentIndex];
			EnterWalkingToSegment();
		}
		else
		{
            mMusic.SetBackgroundMusicClip(mLevelCompleteMusic, false);
            EnterMiniGameComplete();
		}
	}

	/// <summary>
	/// Moving the cannon hierarchy to the no-render layer hides it while its objects stay active.
	/// </summary>
	public void HidePack()
	{
		PawPatrol_Utils.SetLayerRecursively(mWaterCanon.gameObject, PawPatrol_Layers.NO_RENDER);
	}

	public void ClosePack()
	{
		mWaterCanon.ClosePack();
		mWaterCanon.HideSpray();
	}

	/// <summary>
	/// The whole cannon is made visible first, then the water stream alone is hidden again, so only
	/// the pack shows until spraying begins.
	/// </summary>
	public void OpenPack()
	{
		PawPatrol_Utils.SetLayerRecursively(mWaterCanon.gameObject, PawPatrol_Layers.CHARACTER_LAYER);
		PawPatrol_Utils.SetLayerRecursively(mWaterCanon.mWaterStream, PawPatrol_Layers.NO_RENDER);

		mWaterCanon.OpenPack();
	}

	public MarshallMiniStateType GetMarshallMiniStateType()
	{
		return _stateType;
	}

	public MarshallMini_LevelSegment GetCurrentLevelSegment()
	{
		return mCurrentLevelSegment;
	}

	public void SetCameraTarget(Transform aTracking)
	{
		mCamera.SetTrackingTarget(aTracking);
	}

	public bool BackgroundMusicIsPlaying()
	{
		return mMusic.mBackgroundMusicSource.isPlaying;
	}

	/// <summary>
	/// When the app goes to the background during play, the game pauses itself through the button
	/// path, so the pause panel is showing on return. The null check skips calls that arrive before
	/// OnStart has found the panel.
	/// </summary>
	void OnApplicationPause(bool aPaused)
	{
		if(mHudPauseContainer != null && aPaused && !mGameplayPaused )
		{
			PausePlayButtonClick();
		}
	}
}
