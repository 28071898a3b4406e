/*
 * Runs the helicopter debris-sorting minigame: on start it finds scene objects, builds one shared
 * Hashtable of references, creates every state with it and begins with a screen wipe. Each Enter
 * method switches state and records the new state in _stateType, which click handlers check before
 * acting. Debris is picked at random from mDebrisLeft and removed, and LoweringComplete ends the
 * game once that list is empty. The controller also owns pausing, which freezes time and audio and
 * shows the pause menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkyeMini_Controller : Controller
{

	/// <summary>
	/// Played by EnterGameComplete in place of the background music.
	/// </summary>
	public AudioClip mLevelCompleteMusic;
	///////////////////
	// public variables
	///////////////////
	public enum SkyeMiniStateType
	{
		ScreenWipeIn,
		PickingUpDebris,
		DroppingDebris,
		MovingEmpty,
		CarryingDebris,
		GameCompleted,
		WaitingForClick,
		ReturnToPile,
		WaitingforSign
	}
	
	protected SkyeMiniHelicopter mHelicopter;
	protected GameObject mRoot;
	
	protected PawPatrol_Hud mHud;				// current hud
	
	//--
	protected SkyeMini_Camera mCamera;
	
	
	
	// standard object we want to pass into each new object
	protected Hashtable mStandardConstructor;

	/// <summary>
	/// Assigned in the scene; OnStart gives it the music object and initializes it before any clip
	/// is loaded.
	/// </summary>
	public PawPatrol_SoundFXPlayer mSoundFXPlayer;
	
    private PawPatrol_Music mMusic;
 
	
	// particle FX
	public ParticleSystem mCompleteParticles;
	//--
	private int mCurrentLevelSegmentIndex;

	
	//////////
	// states
	//////////
	private SkyeMini_MovingEmptyState mMovingEmptyState;
	private SkyeMini_CarryingDebrisState mCarryingDebrisState;
	private SkyeMini_GameCompleted mGameCompletedState;
	private SkyeMini_PickupDebris mPickupDebris;
	private SkyeMini_DropDebris mDropDebris;
	private SkyeMini_WaitingForClick mWaitingForClick;
	private SkyeMini_ReturnToPile mReturnToPile;
    private SkyeMini_ScreenWipeIn mScreenWipeIn;										// screenwipe transition
	private SkyeMini_WaitingForSign mWaitingForSign;
	
    protected PawPatrol_Transition mTransition;											// transition class
	/// <summary>
	/// Set to the chosen debris each time the empty-moving state is entered.
	/// </summary>
	public GameObject mDebrisLocation;
	/// <summary>
	/// The debris picked for the current trip, already removed from mDebrisLeft; PickupDebris
	/// attaches it to the helicopter.
	/// </summary>
	private SkyeMini_Debris mNextLog;
	/// <summary>
	/// Mirrors the state last passed to the state controller, so PileClicked can ignore clicks made
	/// in other states.
	/// </summary>
	private SkyeMiniStateType _stateType;
	
	/// <summary>
	/// Debris not yet chosen; it is filled from mDebris at start and shrinks by one per trip.
	/// </summary>
	public List<SkyeMini_Debris> mDebrisLeft;
	
	/// <summary>
	/// All debris found under DebrisPile at start.
	/// </summary>
	public SkyeMini_Debris[] mDebris;
	public SkyeMini_Sign mRightSign;
	public SkyeMini_Sign mLeftSign;
	public SkyeMini_Sign mCurrentSign;
	
	/// <summary>
	/// Held state of the on-screen side buttons, written by LeftButton and RightButton.
	/// </summary>
	public bool mLeftButtonPressed;
	public bool mRightButtonPressed;
	
	/////////////////
	// private members
	/////////////////
	private int mSnowballIndex;				// current snowball carried by bulldozer
	private int mSnowballsMoved;
	
	protected PawPatrol_HudPauseContainer mHudPauseContainer;		// pause menu container
	/// <summary>
	/// OnApplicationPause also reads this, so it does not toggle an already paused game back on.
	/// </summary>
	public bool mGameplayPaused;				// if game is paused
	
	/// <summary>
	/// True from PlayWrongSound until the sound player's queue-complete signal fires.
	/// </summary>
	public bool voPlaying;
	
	protected override void OnStart()
	{
		base.OnStart();
		
		Application.targetFrameRate = 60;

		// Objects on the character layer pass through anything on the layer that debris moves
		// itself to in Start.
		Physics.IgnoreLayerCollision(PawPatrol_Layers.CHARACTER_LAYER, PawPatrol_Layers.IGNORE_COLLISIONS_LAYER);
		
		// GameObject.Find returns null when nothing has that name, so the scene must contain a
		// DebrisPile.
		mDebris = GameObject.Find("DebrisPile").GetComponentsInChildren<SkyeMini_Debris>();
		mDebrisLeft = new List<SkyeMini_Debris>();
		
		for(int i = 0; i < mDebris.Length; i++)
		{
			mDebrisLeft.Add(mDebris[i]);
		}
		
		mHelicopter = GameObject.Find("Helicopter").GetComponent<SkyeMiniHelicopter>();
		mRoot = GameObject.Find("Root");
		mHud = GameObject.Find("Hud").GetComponent<PawPatrol_Hud>();
				
		////////////////
		// setup pausing
		////////////////
		mHudPauseContainer = GameObject.Find("HudPauseContainer").GetComponent<PawPatrol_HudPauseContainer>();
		// Resume goes through ResumeButtonClick, which also disables the menu buttons.
		mHudPauseContainer.resumeButton.onClick.Add(new EventDelegate(ResumeButtonClick));
		
		mCamera = mRoot.GetComponentInChildren<SkyeMini_Camera>();
		mMusic = mRoot.GetComponentInChildren<PawPatrol_Music>();
		mTransition = GameObject.Find("Transition").GetComponent<PawPatrol_Transition>();
		
		
        //////////////////////////
        // setup standard paramters
        //////////////////////////
        mStandardConstructor = new Hashtable();
        mStandardConstructor["camera"] = mCamera;
        mStandardConstructor["background_music"] = mMusic;
        mStandardConstructor["soundFX"] = mSoundFXPlayer;
		mStandardConstructor["helicopter"] = mHelicopter;
		mStandardConstructor["root"] = mRoot;
		mStandardConstructor["hud"] = mHud;
		mStandardConstructor["skyemini_controller"] = this;
		mStandardConstructor["transition"] = mTransition;
		
		// The helicopter takes the controller reference and creates its moveComplete signal here,
		// before any state can move it.
		mHelicopter.Constructor(mStandardConstructor);
		
			
		// The sound player gets the music reference before init.
		mSoundFXPlayer.mBGMusic = mMusic;
		mSoundFXPlayer.init();
				
		LoadSoundFX();
		
		SetupHud();
		
		// Called last so that the states receive a Hashtable with every reference filled in.
		StartLevel();
	}
	
	private void LoadSoundFX()
	{
		// Localized voice clips are keyed by name; intro1 to intro3 are queued in StartLevel.
		mSoundFXPlayer.LoadAudioClipLocalizable("intro1", "/Skye/skye_mini_intro_logjam", 0.5f);		
		mSoundFXPlayer.LoadAudioClipLocalizable("intro2", "/Skye/skye_mini_intro_cantski", 0.5f);		
		mSoundFXPlayer.LoadAudioClipLocalizable("intro3", "/Skye/skye_mini_intro_sortlogs", 0.5f);	
		mSoundFXPlayer.LoadAudioClipLocalizable("intro4", "/Skye/skye_mini_intro_tappile", 0.5f);	
		mSoundFXPlayer.LoadAudioClipLocalizable("intro5", "/Skye/skye_mini_intro_then", 0.5f);	
		mSoundFXPlayer.LoadAudioClipLocalizable("intro6", "/Skye/skye_mini_intro_tilt", 0.5f);	
		mSoundFXPlayer.LoadAudioClipLocalizable("intro7", "/Skye/skye_mini_intro_tappile", 0.5f);	
		
		
		mSoundFXPlayer.LoadAudioClipLocalizable("hint", "/Skye/skye_mini_tilt_idle", 0.5f);			
		
		// Several clips share one key, as with good, good2 and wrong; the sound player decides
		// which of them plays.
		mSoundFXPlayer.LoadAudioClipLocalizable("good", "/Skye/skye_mini_greatjob", 0.5f);		
		mSoundFXPlayer.LoadAudioClipLocalizable("good", "/Skye/skye_mini_greatsorting", 0.5f);	
		mSoundFXPlayer.LoadAudioClipLocalizable("good2", "/Skye/skye_mini_flyinhigh", 0.5f);	
		mSoundFXPlayer.LoadAudioClipLocalizable("good2", "/Skye/skye_mini_greatjob", 0.5f);			
		
		mSoundFXPlayer.LoadAudioClipLocalizable("complete", "/Skye/skye_mini_nicelifting", 0.5f);	
		mSoundFXPlayer.LoadAudioClipLocalizable("complete_2", "/Skye/skye_mini_success", 0.5f);	
		
		mSoundFXPlayer.LoadAudioClipLocalizable("wrong", "/Skye/skye_mini_oops", 0.5f);		
		mSoundFXPlayer.LoadAudioClipLocalizable("wrong", "/Skye/skye_mini_intro_smalllarge", 0.5f);		
		mSoundFXPlayer.LoadAudioClipLocalizable("wrong", "/Skye/skye_mini_logthere", 0.5f);		
		
		mSoundFXPlayer.LoadAudioClipLocalizable("complete_ryder", "/Ryder/ryder_missiongreeting_pawonaroll", 0.5f);	
		
		
		// Effects load from plain resource paths without localization.
		mSoundFXPlayer.LoadAudioClip("hook", "audio/fx/mountain/copter_claw", 0.5f);	
		mSoundFXPlayer.LoadAudioClip("hook_up", "audio/fx/mountain/copter_crane_up", 0.5f);	
		mSoundFXPlayer.LoadAudioClip("hook_down", "audio/fx/mountain/copter_crane_down", 0.5f);	
		
		mSoundFXPlayer.LoadAudioClip("log_impact", "audio/fx/mountain/log_impact_1", 0.5f);	
		
	}
	
	public void PlayEncouragementSound()
	{
		mSoundFXPlayer.PlaySoundFX("good", false, true);
				
	}	
	
	public void PlayEncouragementSoundPickup()
	{
	    mSoundFXPlayer.PlaySoundFX("good2", false, true);						
	}	
	
	public void PlayWrongSound()
	{
		// Set before the sound starts; VOComplete clears it when the sound player signals that its
		// queue is done.
		voPlaying = true;
		mSoundFXPlayer.PlaySoundFX("wrong", false, true);
		mSoundFXPlayer.signalAudioQueueComplete.AddListener(VOComplete);
	}
	
	private void VOComplete()
	{
		voPlaying = false;
	}
	
	
	/////////////////////
	// setup hud elements
    /////////////////////
	private void SetupHud()
	{
		mHud.mPausePlayButton.onClick.Add(new EventDelegate(PausePlayButtonClick));		
	}
	
	///////////////////////
    // show or hide the hud
    ///////////////////////
	private void TogglePause()
	{
		mGameplayPaused = !mGameplayPaused;
			
		// A time scale of 0 stops scaled-time updates; audio is paused and the sound player
		// component disabled separately below.
		Time.timeScale = (mGameplayPaused == true) ? 0 : 1;	

		if (mGameplayPaused == true)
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

		// The pause menu shows while paused and hides on resume.
		ShowHide(mGameplayPaused);
	}
	
    // Update is called once per frame
    void Update()
    {
		// Escape, which is also the Android back button, toggles pause.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			TogglePause();
		}
    }
	
	/////////////////////
	// hud button handlers
	/////////////////////
	private void PausePlayButtonClick()
	{
		TogglePause();
	}
	
	private void ResumeButtonClick()
	{
		// Unpauses first, then disables the colliders of the resume and missions buttons so they
		// take no more clicks after the menu hides.
		TogglePause();
		
		// turn off hud button clicks
		((BoxCollider)mHudPauseContainer.resumeButton.gameObject.GetComponent("BoxCollider")).enabled = false;
		((BoxCollider)mHudPauseContainer.missionsButton.gameObject.GetComponent("BoxCollider")).enabled = false;
		
	}
	
	private void ShowHide(bool aShow)
	{
		if (aShow == true)
		{
			mHudPauseContainer.Show();
		}
		else
		{
			mHudPauseContainer.Hide();
		}
	}
	
	
	/////////////////////////////
	// level controller functions
	/////////////////////////////
	// starts the level
	protected virtual void StartLevel()
	{
		///////////////////////////
		// create all states needed
		///////////////////////////
		mScreenWipeIn = ScriptableObject.CreateInstance<SkyeMini_ScreenWipeIn>();
		// Each state is a ScriptableObject built with the shared Hashtable; all must exist before
		// EnterScreenWipeIn runs, since the Enter methods switch between them by reference.
		mScreenWipeIn.Constructor(mStandardConstructor);

		mMovingEmptyState = ScriptableObject.CreateInstance<SkyeMini_MovingEmptyState>();
		mMovingEmptyState.Constructor(mStandardConstructor);
		
		mCarryingDebrisState = ScriptableObject.CreateInstance<SkyeMini_CarryingDebrisState>();
		mCarryingDebrisState.Constructor(mStandardConstructor);
		
		mGameCompletedState = ScriptableObject.CreateInstance<SkyeMini_GameCompleted>();
		mGameCompletedState.Constructor(mStandardConstructor);
		
        mPickupDebris = ScriptableObject.CreateInstance<SkyeMini_PickupDebris>();
        mPickupDebris.Constructor(mStandardConstructor);
		
		mDropDebris = ScriptableObject.CreateInstance<SkyeMini_DropDebris>();
        mDropDebris.Constructor(mStandardConstructor);
		
		mReturnToPile = ScriptableObject.CreateInstance<SkyeMini_ReturnToPile>();
        mReturnToPile.Constructor(mStandardConstructor);
		
		mWaitingForClick = ScriptableObject.CreateInstance<SkyeMini_WaitingForClick>();
        mWaitingForClick.Constructor(mStandardConstructor);	
		
		mWaitingForSign = ScriptableObject.CreateInstance<SkyeMini_WaitingForSign>();
        mWaitingForSign.Constructor(mStandardConstructor);	
		// The intro lines are queued before the wipe starts.
		mSoundFXPlayer.PlaySoundFX("intro1", true, false);
		mSoundFXPlayer.PlaySoundFX("intro2", true, false);
		mSoundFXPlayer.PlaySoundFX("intro3", true, false);
		
		EnterScreenWipeIn();
	}
	

	
	public void EnterScreenWipeIn()
	{
		_stateType = SkyeMiniStateType.ScreenWipeIn;
		// _stateType is set before ChangeState, so the new state's Enter already sees the right
		// value.
		mStateController.ChangeState(mScreenWipeIn);
	}

	public void EnterMovingEmpty()
	{
		// Takes a random remaining log; mDebrisLeft must not be empty, which LoweringComplete
		// checks before calling.
		mNextLog = GetNextDebris();
		mDebrisLocation = mNextLog.gameObject;
		_stateType = SkyeMiniStateType.MovingEmpty;
		mStateController.ChangeState(mMovingEmptyState);
	}

	public void EnterPickupDebris()
	{
		_stateType = SkyeMiniStateType.PickingUpDebris;
		mStateController.ChangeState(mPickupDebris);
	}

	public void EnterDropDebris()
	{
		_stateType = SkyeMiniStateType.DroppingDebris;
		mStateController.ChangeState(mDropDebris);
	}	

	public void EnterCarryingDebris()
	{
		_stateType = SkyeMiniStateType.CarryingDebris;
		mStateController.ChangeState(mCarryingDebrisState);	
	}
	
	public void EnterGameComplete()
	{
		mMusic.SetBackgroundMusicClip(mLevelCompleteMusic, false);		   	
		_stateType = SkyeMiniStateType.GameCompleted;
		mStateController.ChangeState(mGameCompletedState);
	}
	
	public void EnterWaitingForClick()
	{
		_stateType = SkyeMiniStateType.WaitingForClick;
		mStateController.ChangeState(mWaitingForClick);
	}
	
	public void EnterReturnToPile()
	{
		_stateType = SkyeMiniStateType.ReturnToPile;
		mStateController.ChangeState(mReturnToPile);
	}
	
	public void EnterWaitingForSign()
	{
		_stateType = SkyeMiniStateType.WaitingforSign;
		mStateController.ChangeState(mWaitingForSign);
	}
	
	public SkyeMiniStateType GetSkyeMiniStateType()
	{
		return _stateType;
	}
	
	public bool BackgroundMusicIsPlaying()
	{
		return mMusic.mBackgroundMusicSource.isPlaying;
	}

	public void PickupDebris()
	{
		// The log stops colliding and falling so it can hang from the helicopter.
		mNextLog.mCollider.enabled = false;
		mNextLog.mRigidBody.useGravity = false;
		mHelicopter.mCarryingDebris = mNextLog;
	}
	
	public void PileClicked()
	{
		// Clicks on the pile count only while waiting for a click; they start the pickup and play
		// an encouragement line.
		if (_stateType == SkyeMiniStateType.WaitingForClick)
		{
			EnterPickupDebris();
			PlayEncouragementSoundPickup();
		}
	}
	
	public void HelicopterClicked()
	{
	
	}
	
	public void SignClicked(SkyeMini_Sign aSign)
	{
		if (_stateType == SkyeMiniStateType.CarryingDebris)
		{
			
		}	
	}
	
	public void ReleaseDebris()
	{
		PlayEncouragementSound();
			
		// Requires the helicopter to be carrying debris; physics is turned fully back on, with the
		// collider enabled, zero drag, gravity and no constraints.
		mHelicopter.mCarryingDebris.mCollider.enabled = true;
		mHelicopter.mCarryingDebris.mRigidBody.drag = 0;
		mHelicopter.mCarryingDebris.mRigidBody.useGravity = true;
		// The integer overload of Random.Range gives a sideways push of -25 to 24, with a fixed
		// -40 along z.
		mHelicopter.mCarryingDebris.rigidbody.AddForce(new Vector3(Random.Range(-25, 25), 0, -40));
		mHelicopter.mCarryingDebris.transform.rotation = Quaternion.Euler(new Vector3(90, 0, 0));
		mHelicopter.mCarryingDebris.rigidbody.collider.material = null;
		mHelicopter.mCarryingDebris.rigidbody.constraints = 0;
		
		// The falling log then ignores the helicopter's own collider.
		Physics.IgnoreCollision(mHelicopter.rigidbody.collider, mHelicopter.mCarryingDebris.mCollider);
		
		// Cleared so the next trip starts with nothing carried.
		mHelicopter.mCarryingDebris = null;
	}
	
	public void LoweringComplete()
	{
		// Ends the game when no debris remain; otherwise starts the next trip.
		if (mDebrisLeft.Count == 0)
		{
			EnterGameComplete();
		}
		else
		{
			EnterMovingEmpty();
		}
	}
		
	public SkyeMini_Debris GetNextDebris()
	{
		// The integer overload excludes the upper bound: with 5 logs left the index is 0 to 4.
		int index = Random.Range(0, mDebrisLeft.Count); 
		SkyeMini_Debris toReturn = mDebrisLeft[index];
		// Removed at once, so no log is chosen twice.
		mDebrisLeft.Remove(toReturn);
		
		return toReturn;
	}
	
	public void LeftButton(bool isDown)
	{
		mLeftButtonPressed = isDown;
	}
	
	public void RightButton(bool isDown)
	{
		mRightButtonPressed = isDown;
	}
	
	
	
	void OnApplicationPause(bool aPaused)
	{		
		// Null until OnStart has run, so pause events that arrive earlier are ignored.
		if (mHudPauseContainer != null)
		{
			if (aPaused)
			{
				// Only pauses; on returning to the app the game stays paused until the player
				// resumes it.
				if (mGameplayPaused == false)
				{
					PausePlayButtonClick();
				}
			}
		}
	}
}
