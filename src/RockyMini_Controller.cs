/*
 * Runs the trash-sorting mini game. At start it looks up scene objects by name and packs the
 * shared ones into one hashtable, which the sound player, the lead pup and each state object it
 * creates receive through Constructor. It then loads sounds, deals floating objects out to the
 * item locations and enters the screen wipe state. Each Enter method records a RockyMiniStateType
 * and hands the matching state object to mStateController, and the states call back into these
 * methods and into MoveObjectWithClaw and FinishedDrop. Escape, the HUD button, the pause menu and
 * the app going to the background all pause time and audio together.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// RockyMini_Controller is designed to handle high level flow, startup, api calls, and basic game management
/// </summary>
public class RockyMini_Controller : Controller
{
	
	public GameObject mStartPosition;
	public AudioClip mLevelCompleteMusic;
	
	/// <summary>
	/// The object the claw is working on and the bin it is headed for; the states read both to aim
	/// the claw and the lob.
	/// </summary>
	public RockyMini_Object mCurrentObject;
	public RockyMini_Bin mCurrentBin;
	
	/// <summary>
	/// Suffix appended to claw clip names such as "Open_" and "Drop_Front_", so the claw's
	/// Animation needs a clip for every value this takes.
	/// </summary>
	public string mCurrentDirection;
	
	public ParticleSystem mCompleteParticles;
	
	public PawPatrol_SoundFXPlayer						mSoundFXPlayer;
	
	#region state definition
	
	public enum RockyMiniStateType 
	{
	
	ScreenWipeIn,
	WaitingForObject,
	WalkingToObject,
	PickingUpObject,
	HoldingObject,
	WalkingToBin,
	DroppingObject,
	GameCompleted,
	WaitingForBin,
	WalkingToStart,
	DroppingWrongObject
	
	};
	
	protected RockyMini_WaitingForObject 	mWaitingForObject;
	protected RockyMini_WalkingToObject 	mWalkingToObject;
	protected RockyMini_WaitingForBin		mWaitingForBin;
	protected RockyMini_WalkingToBin 		mWalkingToBin;
	protected RockyMini_PickingUpObject		mPickingUpObject;
	protected RockyMini_DroppingObject		mDroppingObject;
	protected RockyMini_ScreenWipeIn		mScreenWipeIn;
	protected RockyMini_WalkingToStart		mWalkingToStart;
	protected RockyMini_DroppingWrongObject mDroppingWrongObject;
	protected RockyMini_GameCompleted 		mGameCompleted;

	#endregion
	protected LeadPup 									mLeadPup;
	protected GameObject 								mRoot;
	protected PawPatrolCamera 							mCamera;
	protected PawPatrol_Transition 						mTransition;
	
	public  GameObject 									mClawLocation;
	public  Animation									mClawAnimation;
	
	protected Hashtable 								mStandardConstructor;
	private	PawPatrol_Music								mMusic;
	
	/// <summary>
	/// Last state entered through the Enter methods, returned by GetRockyMiniStateType;
	/// EnterHoldingObject changes only this and leaves the active state object alone.
	/// </summary>
	private RockyMiniStateType _stateType;
	
	/// <summary>
	/// Objects dropped into a bin through FinishedDrop; reaching five is one half of the win test.
	/// </summary>
	private int mFoundObjectCount;
	
	public RockyMini_ItemLocation[] 	mLocations;
	public List<RockyMini_ItemLocation> mLocationsList;
	
	/// <summary>
	/// Pool of objects not yet handed out; GetRandomObject removes what it returns, so it never
	/// gives the same object twice.
	/// </summary>
	private List<RockyMini_Object>		mObjectsTrash;
	
	protected PawPatrol_Hud 			mHud;

	protected PawPatrol_HudPauseContainer mHudPauseContainer;
	
	/// <summary>
	/// True while paused; TogglePause keeps Time.timeScale at 0 and the audio halted while it is
	/// set.
	/// </summary>
	public bool mGameplayPaused = false;
	
	protected override void OnStart()
	{
		base.OnStart();
		
		Application.targetFrameRate = 60;
		
		//try to do all work at start
		mRoot = GameObject.Find("Root");
		mLeadPup = GameObject.Find("LeadPup").GetComponent<LeadPup>();
		
		mHudPauseContainer = GameObject.Find("HudPauseContainer").GetComponent<PawPatrol_HudPauseContainer>();
		mHudPauseContainer.resumeButton.onClick.Add(new EventDelegate(ResumeButtonClick));
		mHud = GameObject.Find("Hud").GetComponent<PawPatrol_Hud>();
		mTransition = GameObject.Find("Transition").GetComponent<PawPatrol_Transition>();
		mCamera = mRoot.GetComponentInChildren<PawPatrolCamera>();
		mMusic = mRoot.GetComponentInChildren<PawPatrol_Music>();
		
		// The keys are the names the constructors look up, for example RockyMini_State reads
		// "rockymini_controller", "transition" and "soundFX". Because those lookups use as, a
		// renamed key gives null instead of an error.
		mStandardConstructor = new Hashtable();
		mStandardConstructor.Add("camera", mCamera);
		mStandardConstructor.Add("background_music", mMusic);
		mStandardConstructor.Add("leadPup", mLeadPup);
		mStandardConstructor.Add("root", mRoot);
		mStandardConstructor.Add("hud", mHud);
		mStandardConstructor.Add("rockymini_controller", this);
		mStandardConstructor.Add("transition", mTransition);
		mStandardConstructor.Add("soundFX", mSoundFXPlayer);
		
		// The table is complete before any Constructor call, and StartLevel later passes the same
		// table to every state.
		mSoundFXPlayer.Constructor(mStandardConstructor);
		mLeadPup.Constructor(mStandardConstructor);
		
		SetupHud();
		
		mFoundObjectCount = 0;
		
		// Lets the character pass through obstacles for the whole game; RockyMini_GameCompleted
		// turns the collision back on before leaving the level.
		Physics.IgnoreLayerCollision(PawPatrol_Layers.CHARACTER_LAYER, PawPatrol_Layers.OBSTACLES_LAYER);

		// SetupObjects needs mRoot and mSoundFXPlayer, both assigned above, and StartLevel needs
		// mStandardConstructor filled.
		LoadSounds();
		SetupObjects();
		StartLevel();

	}
	
	private void SetupHud()
	{
		mHud.mPausePlayButton.onClick.Add(new EventDelegate(PausePlayButtonClick));
	}
	
	
	/// <summary>
	/// Time scale 0 stops physics and time-scaled motion, while the sound player is disabled and
	/// both it and the music are paused; the pause menu is then shown or hidden to match the new
	/// flag.
	/// </summary>
	private void TogglePause()
	{
		mGameplayPaused = !mGameplayPaused;
		
		Time.timeScale = mGameplayPaused ? 0 : 1;

		if (mGameplayPaused)
		{
			//pause all the sound
			mSoundFXPlayer.enabled = false;
			mSoundFXPlayer.Pause();
			mMusic.Pause();
		}
		else
		{
			//resume all the sound
			mSoundFXPlayer.enabled = true;
			mSoundFXPlayer.Resume();
			mMusic.Resume();
		}
		
		ShowHide(mGameplayPaused);
	}
	
	private void Update()
	{
		// Update still runs at time scale 0, so Escape both opens and closes the pause.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			TogglePause();
		}
	}
	

	//** Event Handlers
	
	//* Pause menu button clicks

	private void PausePlayButtonClick()
	{
		TogglePause();
	}

	
	/// <summary>
	/// Resumes through TogglePause, then disables the colliders of the resume and missions buttons
	/// so those two buttons stop receiving taps.
	/// </summary>
	private void ResumeButtonClick()
	{
		TogglePause();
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
	/// Collects every RockyMini_Object under Root into the pool. It then picks one location at
	/// random, fills it and clears its hasTrash flag so the loop skips it, and every other location
	/// still marked hasTrash gets one object. With four locations all marked, four objects leave
	/// the pool. Each location also receives the sound player here, which CheckYLocation uses once
	/// the rise tween starts updating.
	/// </summary>
	private void SetupObjects()
	{
		
		mObjectsTrash = new List<RockyMini_Object>();
		
		RockyMini_Object[] lObjects = mRoot.GetComponentsInChildren<RockyMini_Object>();
		
		foreach(RockyMini_Object lObject in lObjects)
		{
			mObjectsTrash.Add(lObject); 
		}
		
		//resolve all mLocations
		
		RockyMini_ItemLocation lGoodLocation = mLocations[Random.Range(0, mLocations.Length)];
		lGoodLocation.AddObject(GetRandomObject());
		lGoodLocation.hasTrash = false;
		
		foreach (RockyMini_ItemLocation lLocation in mLocations)
		{
			lLocation.mSoundFXPlayer = mSoundFXPlayer;
			if (lLocation.hasTrash == true)
			{
				lLocation.AddObject(GetRandomObject());
			}
		}
	}
	
	/// <summary>
	/// Random.Range with int bounds excludes the upper bound, so the index stays inside the list.
	/// With an empty pool, however, the index is 0 and the list access throws.
	/// </summary>
	public RockyMini_Object GetRandomObject()
	{
		int lIndex = Random.Range(0, mObjectsTrash.Count);
		RockyMini_Object lObject = mObjectsTrash[lIndex];
		
		mObjectsTrash.RemoveAt(lIndex);
		
		return lObject;
	}
	
	/// <summary>
	/// Several clips are loaded under one key, such as "good" or "wrong"; these keys are the names
	/// the states play.
	/// </summary>
	private void LoadSounds()
	{		
		mSoundFXPlayer.LoadAudioClipLocalizable("intro_1", "/Rocky/rocky_mini_intro_storm", 0.5f); 
		mSoundFXPlayer.LoadAudioClipLocalizable("intro_2", "/Rocky/rocky_mini_intro_separate", 0.5f);
		
		mSoundFXPlayer.LoadAudioClipLocalizable("intro_3", "/Rocky/rocky_mini_intro_tap", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("intro_4", "/Rocky/rocky_mini_intro_then", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("intro_5", "/Rocky/rocky_mini_intro_tapplace", 0.5f);

		mSoundFXPlayer.LoadAudioClipLocalizable("hint", "/Rocky/rocky_mini_drag_hint_bin", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("hint", "/Rocky/rocky_mini_reminder", 0.5f);
		
		mSoundFXPlayer.LoadAudioClipLocalizable("good", "/Rocky/rocky_mini_righton", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("good", "/Rocky/rocky_mini_goodthinking", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("good", "/Rocky/rocky_mini_pawsome", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("good", "/Rocky/rocky_mini_greatsorting", 0.5f);
		
		mSoundFXPlayer.LoadAudioClipLocalizable("wrong", "/Rocky/rocky_mini_tryagain", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("wrong", "/Rocky/rocky_mini_notright", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("wrong", "/Rocky/rocky_mini_nope", 0.5f);
		
		mSoundFXPlayer.LoadAudioClipLocalizable("not_trash", "/Rocky/rocky_mini_leaveit", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("not_trash", "/Rocky/rocky_mini_stayinwater", 0.5f);
		
		mSoundFXPlayer.LoadAudioClipLocalizable("complete_1", "/Rocky/rocky_mini_youdidit", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("complete_2", "/Rocky/rocky_mini_shipshape", 0.5f);
		mSoundFXPlayer.LoadAudioClip("skid"  						, "audio/fx/footsteps_impacts/skid_generic", 0.5f);
		mSoundFXPlayer.LoadAudioClip("splash"						, "audio/fx/train/water_splash_1", 0.5f);
		mSoundFXPlayer.LoadAudioClip("splash_surfacing" 			, "audio/fx/pier/water_surfacing", 0.5f);
		mSoundFXPlayer.LoadAudioClip("water"						, "audio/fx/pier/water_soundscape_1", 0.5f);
		
		mSoundFXPlayer.LoadAudioClipLocalizable("complete_ryder", "/Ryder/ryder_missiongreeting_pawonaroll", 0.5f);
		
		
		// The water ambience starts here and keeps looping because the returned object's loop flag
		// is set.
		mSoundFXPlayer.PlaySoundFXOneShot("water", 0.5f).loop = true;
	}
	

	/// <summary>
	/// Creates and constructs all ten state objects before any state is entered, since each Enter
	/// method hands one of these fields to mStateController. It then queues the five intro clips
	/// and begins with the screen wipe.
	/// </summary>
	protected virtual void StartLevel()
	{
		mScreenWipeIn				= ScriptableObject.CreateInstance<RockyMini_ScreenWipeIn>();
		mScreenWipeIn.Constructor(mStandardConstructor);
		
		mWalkingToObject 			= ScriptableObject.CreateInstance<RockyMini_WalkingToObject>();
		mWalkingToObject.Constructor(mStandardConstructor);
		
		mWaitingForObject 			= ScriptableObject.CreateInstance<RockyMini_WaitingForObject>();
		mWaitingForObject.Constructor(mStandardConstructor);
		
		mPickingUpObject 			= ScriptableObject.CreateInstance<RockyMini_PickingUpObject>();
		mPickingUpObject.Constructor(mStandardConstructor);
		
		mWalkingToBin				= ScriptableObject.CreateInstance<RockyMini_WalkingToBin>();
		mWalkingToBin.Constructor(mStandardConstructor);
		
		mDroppingObject				= ScriptableObject.CreateInstance<RockyMini_DroppingObject>();
		mDroppingObject.Constructor(mStandardConstructor);
		
		mGameCompleted				= ScriptableObject.CreateInstance<RockyMini_GameCompleted>();
		mGameCompleted.Constructor(mStandardConstructor);
		
		mWaitingForBin				= ScriptableObject.CreateInstance<RockyMini_WaitingForBin>();
		mWaitingForBin.Constructor(mStandardConstructor);
		
		mDroppingWrongObject		= ScriptableObject.CreateInstance<RockyMini_DroppingWrongObject>();
		mDroppingWrongObject.Constructor(mStandardConstructor);
		
		mWalkingToStart				= ScriptableObject.CreateInstance<RockyMini_WalkingToStart>();
		mWalkingToStart.Constructor(mStandardConstructor);
		
		
		mSoundFXPlayer.PlaySoundFX("intro_1", true, false);
		mSoundFXPlayer.PlaySoundFX("intro_2", true, false);
		mSoundFXPlayer.PlaySoundFX("intro_3", true, false);
		mSoundFXPlayer.PlaySoundFX("intro_4", true, false);
		mSoundFXPlayer.PlaySoundFX("intro_5", true, false);
		
		EnterScreenWipeIn();
	}
	
	/// <summary>
	/// Snaps the current object onto the claw; states call this on each step while the claw carries
	/// the object, so the object follows the claw animation.
	/// </summary>
	public void MoveObjectWithClaw()
	{
		mCurrentObject.transform.position = mClawLocation.transform.position;
	}
	
	/// <summary>
	/// Called after a correct drop. It marks the object collected, counts it and returns to
	/// waiting, and it refills the emptied location while fewer than five trash objects are
	/// collected or still floating. For example, with 3 collected and 1 ungrabbed trash object
	/// elsewhere, 3 + 1 = 4 &lt; 5, so a new object rises where the dropped one was.
	/// </summary>
	public void FinishedDrop()
	{
		mCurrentObject.mCollected = true;
		mFoundObjectCount++;
		
		bool lWinningCondition = false;
		if (mFoundObjectCount >= 5 && lWinningCondition)
		{
			//last object
			EnterMiniGameComplete();
		}
		else
		{			
			//reset to waiting for more objects
			EnterWaiting();
			
			// Counts locations whose current object is trash not yet grabbed, so no more objects
			// are added once collected plus floating trash reaches five.
			int trashNextCount = 0;
			for(int i = 0; i < mLocations.Length; i ++)
			{
				if(mLocations[i].mCurObject != null && mLocations[i].mCurObject.mIsTrash == true && mLocations[i].mCurObject.mGrabbed == false)
				{
					trashNextCount ++;	
				}
			}
			if(mFoundObjectCount + trashNextCount < 5)
			{
				mCurrentObject.mItemLocation.AddObject(GetRandomObject());	
			}
			
			//over check of whether they've won or not (life is complicated)
			lWinningCondition = true;
			// The game ends once five or more objects are collected and no location holds
			// ungrabbed trash; a non-trash object at a location does not block this. An object
			// just added above counts too, so a fresh trash object keeps the game going. When the
			// game ends, the completed state replaces the waiting state entered above.
			for (int i = 0; i < mLocations.Length; i++)
			{
				if (mLocations[i].mCurObject.mIsTrash == true && mLocations[i].mCurObject.mGrabbed == false)
				{
					lWinningCondition = false;
					Debug.Log("winning condition failed");
					break;
				}
			}
			
			//check for winning condition again...
			if (mFoundObjectCount >= 5 && lWinningCondition)
			{
				//last object
				EnterMiniGameComplete();
			}
		}
	}
	
	
	#region state handler
	
	/// <summary>
	/// Each Enter method stores the enum first, then switches mStateController to a state object
	/// created in StartLevel, so these must not be called before StartLevel.
	/// </summary>
	public void EnterWalkToStart()
	{
		_stateType = RockyMiniStateType.WalkingToStart;
		mStateController.ChangeState(mWalkingToStart);
	}

	public void EnterScreenWipeIn()
	{
		_stateType = RockyMiniStateType.ScreenWipeIn;
		mStateController.ChangeState(mScreenWipeIn);
	}
	
	public void EnterWaiting()
	{
		_stateType = RockyMiniStateType.WaitingForObject;
		mStateController.ChangeState(mWaitingForObject);
	}
	
	public void EnterDroppingWrongItem()
	{
		_stateType = RockyMiniStateType.DroppingWrongObject;
		mStateController.ChangeState(mDroppingWrongObject);
	}
	
	public void EnterWaitingForBin()
	{
		_stateType = RockyMiniStateType.WaitingForBin;
		mStateController.ChangeState(mWaitingForBin);
	}
	
	public void EnterWalkingToObject()
	{
		_stateType = RockyMiniStateType.WalkingToObject;
		mStateController.ChangeState(mWalkingToObject);
	}
	
	public void EnterPickingUpObject()
	{
		_stateType = RockyMiniStateType.PickingUpObject;
		mStateController.ChangeState(mPickingUpObject);
	}
	
	public void EnterHoldingObject()
	{
		_stateType = RockyMiniStateType.HoldingObject;
	}
	
	public void EnterWalkingToBin()
	{
		_stateType = RockyMiniStateType.WalkingToBin;
		mStateController.ChangeState(mWalkingToBin);
	}
	
	public void EnterDroppingObject()
	{
		_stateType = RockyMiniStateType.DroppingObject;
		mStateController.ChangeState(mDroppingObject);
	}
	
	/// <summary>
	/// Swaps the background music for mLevelCompleteMusic before entering the completed state.
	/// </summary>
	public void EnterMiniGameComplete()
	{
		mMusic.SetBackgroundMusicClip( mLevelCompleteMusic, false );	
		_stateType = RockyMiniStateType.GameCompleted;
		mStateController.ChangeState(mGameCompleted);
	}
	
	public RockyMiniStateType GetRockyMiniStateType() 
	{
		return _stateType;
	}
	
	
	#endregion
	
	
	public bool BackgroundMusicIsPlaying()
	{
		return mMusic.mBackgroundMusicSource.isPlaying;
	}



    /// <summary>
    /// Unity calls this with true when the app goes to the background. The checks stop it from
    /// running before OnStart has found the pause container, and from unpausing a game the player
    /// had already paused.
    /// </summary>
    private void OnApplicationPause( bool aPaused )
    {
        // only pause the game when going to the background
        if ( mHudPauseContainer != null &&  aPaused && !mGameplayPaused )
        {
            this.PausePlayButtonClick();
        }
    }

}
