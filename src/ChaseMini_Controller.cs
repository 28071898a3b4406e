/*
 * Runs the Chase mini game. OnStart looks up scene objects by name and packs them into one shared
 * Hashtable, then hands that table to the lead pup, every level segment and each state object
 * before starting at the screen wipe-in state. Play moves through mLevelSegments in array order,
 * tracked by mCurrentLevelSegmentIndex. Each Enter method records a state type and passes a
 * prebuilt state object to mStateController. Trees report clicks through TreeClicked. Pause is one
 * toggle shared by the HUD button, the resume button, the Escape key and application pause.
 */
using UnityEngine;
using System.Collections;

public class ChaseMini_Controller : Controller 
{
	// Inspector fields
	public ChaseMini_LevelSegment[] mLevelSegments;
	public AudioClip mLevelCompleteMusic;
	public GameObject mCaliClothespinLocation;
	public GameObject mFallingLeavesPrefab;
	public GameObject mClothespin;
	public ParticleSystem mCompleteParticles;
	
	// State objects
	protected ChaseMini_WaitingForTreeClick mWaitingForTreeClick;
	protected ChaseMini_WalkingToTree mWalkingToTree;
	protected ChaseMini_WalkingToSegment mWalkingToSegment;
	protected ChaseMini_CorrectTree mCorrectTree;
	protected ChaseMini_IncorrectTree mIncorrectTree;
	protected ChaseMini_GameCompleted mGameCompleted;
	protected ChaseMini_Sniffing mSniffing;
	protected ChaseMini_CaliFalling mCaliFalling;
	protected ChaseMini_CaliRunning mCaliRunning;
	protected ChaseMini_WalkingToWayPoint mWalkingToWaypoint;
	protected ChaseMini_ScreenWipeIn mScreenWipeIn;
	protected ChaseMini_CaliFallingLastSegment mCaliFallingLastSegment;
	protected ChaseMini_CaliRunningToChase mCaliRunningToChase;
	protected ChaseMini_PuttingOnClothespin mPuttingOnClothespin;
	
	/// <summary>
	/// Cali is driven by the same LeadPup component type as mLeadPup; OnStart turns off its
	/// mManageZDepth.
	/// </summary>
	protected LeadPup mCali;
	protected LeadPup mLeadPup;
	
	// Common Variables
	protected GameObject mRoot;
	protected PawPatrol_Hud mHud;
	protected ChaseMini_Camera mCamera;
	/// <summary>
	/// Shared key-to-object table passed to every Constructor call. Receivers look up keys such as
	/// "leadPup", "cali", "soundFX" and "chasemini_controller", and each level segment writes a
	/// "level_segment" entry into it.
	/// </summary>
	protected Hashtable mStandardConstructor;
	protected PawPatrol_Transition mTransition;
	public PawPatrol_SoundFXPlayer mSoundFXPlayer;
	private PawPatrol_Music mMusic;
	/// <summary>
	/// Index into mLevelSegments of the segment in play; StartLevel resets it to 0 and only
	/// SegmentComplete advances it.
	/// </summary>
	private int mCurrentLevelSegmentIndex;


	/// <summary>
	/// Mirrors the state last handed to mStateController. Every Enter method sets it just before
	/// ChangeState, and TreeClicked and the segments' TreePressed read it to decide whether a tree
	/// click counts.
	/// </summary>
	private ChaseMiniStateType _stateType;

	public enum ChaseMiniStateType
	{
		ScreenWipeIn,
		WaitingForTreeClick,
		WalkingToTree,
		WalkingToSegment,
		CorrectTree,
		IncorrectTree,
		GameCompleted,
		Sniffing,
		CaliFalling,
		CaliRunning,
		CaliFallingLastSegment,
		CaliRunningToChase,
		Clothespin,

	}
	
	public SimpleTrigger mGroundTrigger;
	protected PawPatrol_HudPauseContainer mHudPauseContainer;
	/// <summary>
	/// True while paused. Only TogglePause flips it, and OnApplicationPause checks it so that a
	/// pause is not toggled back off.
	/// </summary>
	public bool mGameplayPaused = false;
	/// <summary>
	/// Starts disabled in OnStart; TogglePause enables it while paused and disables it on resume.
	/// </summary>
	public BoxCollider mTreeBlocker;
	
	protected override void OnStart()
	{
		mTreeBlocker.enabled = false;


		base.OnStart();
		Application.targetFrameRate = 60;

		// GameObject.Find returns null when no active object has the name, so each lookup here
		// throws on the following GetComponent or member access if the scene lacks that object.
		mLeadPup = GameObject.Find ("LeadPup").GetComponent<LeadPup>();
		mLeadPup.mSpeedParticles.Stop();
		mCali = GameObject.Find ("Cali").GetComponent<LeadPup>();
		mCali.mManageZDepth = false;
		
		mRoot = GameObject.Find("Root");

		mHudPauseContainer = GameObject.Find("HudPauseContainer").GetComponent<PawPatrol_HudPauseContainer>();
		// Resume and the HUD pause/play button both route to TogglePause, so every pause entry
		// point keeps mGameplayPaused, timeScale, audio and the tree blocker in step.
		mHudPauseContainer.resumeButton.onClick.Add(new EventDelegate(ResumeButtonClick));
		mHud = GameObject.Find("Hud").GetComponent<PawPatrol_Hud>();
		mTransition = GameObject.Find("Transition").GetComponent < PawPatrol_Transition>();	
		
		mCamera = mRoot.GetComponentInChildren<ChaseMini_Camera>();
		mMusic = mRoot.GetComponentInChildren<PawPatrol_Music>();
		
		// Built before any Constructor call below, since the lead pup, the segments and the states
		// all read from it. Hashtable.Add throws on a duplicate key, so each key may be added only
		// once here.
		mStandardConstructor = new Hashtable();
		mStandardConstructor.Add("camera", mCamera);
		mStandardConstructor.Add("background_music", mMusic);
		mStandardConstructor.Add("soundFX", mSoundFXPlayer);
		mStandardConstructor.Add("leadPup", mLeadPup);
		mStandardConstructor.Add("cali", mCali);
		mStandardConstructor.Add("root", mRoot);
		mStandardConstructor.Add("hud", mHud);
		mStandardConstructor.Add("chasemini_controller", this);
		mStandardConstructor.Add("transition", mTransition);

		SetCameraTarget(mLeadPup.gameObject.transform);
		mLeadPup.Constructor(mStandardConstructor);
		
		mSoundFXPlayer.mBGMusic = mMusic;
		mSoundFXPlayer.init();
		
		// Order matters: clips load before the first state is entered, and segments are
		// constructed, with their correct trees chosen, before StartLevel enters the first state.
		LoadSoundFX();
		SetupLevelSegments();
		SetupHud();

		StartLevel();
		
		// Moves the clothespin and its children onto the NO_RENDER layer at start.
		PawPatrol_Utils.SetLayerRecursively(mClothespin, PawPatrol_Layers.NO_RENDER);

	}
	
	/// <summary>
	/// Registers each clip under the key that PlaySoundFX later uses, such as "good" in
	/// EnterWalkToTree and "wrong" in TreeClicked; every call passes the same .5 argument.
	/// </summary>
	private void LoadSoundFX()
	{
		mSoundFXPlayer.LoadAudioClipLocalizable("intro_1", "/Chase/chase_mini_intro_cali", .5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("hint", "/Chase/chase_mini_tap_hint", .5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("hint_alt", "/Chase/chase_mini_tap_tree_hint", .5f);		
		mSoundFXPlayer.LoadAudioClipLocalizable("always_knows", "/Chase/chase_mini_intro_B", .5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("sneeze", "/Chase/chase_mini_aacchoooo", .5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("smell", "/Chase/chase_mini_intro_C", .5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("good", "/Chase/chase_mini_yes", .5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("good", "/Chase/chase_mini_greatcounting", .5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("wrong", "/Chase/chase_mini_oops", .5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("wrong", "/Chase/chase_mini_notthere", .5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("sniff", "/Chase/chase_mini_sniff", .5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("great", "/Chase/chase_mini_greatjob", .5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("great_alt", "/Chase/chase_mini_greatjob_alt", .5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("relief", "/Chase/chase_mini_ahhh_relief", .5f);	
		mSoundFXPlayer.LoadAudioClipLocalizable("complete", "/Chase/chase_mini_wefoundcali", .5f);
		mSoundFXPlayer.LoadAudioClip("skid", "audio/fx/footsteps_impacts/skid_generic", .5f);

		mSoundFXPlayer.LoadAudioClipLocalizable("complete_ryder", "/Ryder/ryder_missiongreeting_pawonaroll", .5f);
		
		mSoundFXPlayer.LoadAudioClipLocalizable("chase_mini_1", "/Chase/chase_mini_1", .5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("chase_mini_2", "/Chase/chase_mini_2", .5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("chase_mini_3", "/Chase/chase_mini_3", .5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("chase_mini_4", "/Chase/chase_mini_4", .5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("chase_mini_5", "/Chase/chase_mini_5", .5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("chase_mini_6", "/Chase/chase_mini_6", .5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("chase_mini_7", "/Chase/chase_mini_7", .5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("chase_mini_8", "/Chase/chase_mini_8", .5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("chase_mini_9", "/Chase/chase_mini_9", .5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("chase_mini_10", "/Chase/chase_mini_10", .5f);
		
		mSoundFXPlayer.LoadAudioClipLocalizable("chase_mini_redapples", "/Chase/chase_mini_redapples", .5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("chase_mini_greenapples", "/Chase/chase_mini_greenapples", .5f);


		// The two extra apple clips load only when the region prefix is exactly "Russian".
		if(PawPatrol_Globals.RegionPrefix == "Russian")
		{
			mSoundFXPlayer.LoadAudioClipLocalizable("chase_mini_redapples_1", "/Chase/chase_mini_redapples_1", .5f);
			mSoundFXPlayer.LoadAudioClipLocalizable("chase_mini_greenapples_1", "/Chase/chase_mini_greenapples_1", .5f);
		}
		mSoundFXPlayer.LoadAudioClipLocalizable("chase_mini_and", "/Chase/chase_mini_and", .5f);
	}
	
	/// <summary>
	/// Constructs segments in array order. Each call overwrites the table's "level_segment" entry
	/// with itself before building its trees, so afterwards the entry points at the last segment.
	/// </summary>
	private void SetupLevelSegments()
	{
		for(int i = 0; i < mLevelSegments.Length; i++)
		{
			mLevelSegments[i].Constructor(mStandardConstructor);
		}
	}
	
	private void SetupHud()
	{
		mHud.mPausePlayButton.onClick.Add(new EventDelegate(PausePlayButtonClick));
	}

	/// <summary>
	/// Setting timeScale to 0 makes Time.deltaTime 0, which stops deltaTime-scaled motion such as
	/// the chase camera's lerp. Pausing also stops sound and music and enables the tree blocker;
	/// resuming reverses each step. ShowHide then shows or hides the pause container to match the
	/// new flag.
	/// </summary>
	private void TogglePause()
	{
		mGameplayPaused = !mGameplayPaused;
		Time.timeScale = mGameplayPaused ? 0 : 1;
		
		if(mGameplayPaused)
		{
			mSoundFXPlayer.enabled = false;
			mSoundFXPlayer.Pause();
			mMusic.Pause();
			mTreeBlocker.enabled = true;
		}
		else
		{
			mSoundFXPlayer.enabled = true;
			mSoundFXPlayer.Resume();
			mMusic.Resume();
			mTreeBlocker.enabled = false;
		}
		ShowHide(mGameplayPaused);
	}

	private void PausePlayButtonClick()
	{
		TogglePause();
		
	}
	
	/// <summary>
	/// Escape toggles pause in both directions; on Android the back button also arrives as Escape.
	/// </summary>
	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			TogglePause();
		}
	}
	
	private void ResumeButtonClick()
	{
		TogglePause();
		
		// Nothing in this class enables these two colliders again.
		mHudPauseContainer.resumeButton.gameObject.GetComponent<BoxCollider>().enabled = false;
		mHudPauseContainer.missionsButton.gameObject.GetComponent<BoxCollider>().enabled = false;
		
	}
	
	private void ShowHide(bool aShow)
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

	protected virtual void StartLevel()
	{
		// Creates each state by class name. CreateInstance returns null for an unknown name, so
		// the cast yields null and the next Constructor call throws; each string must match its
		// class exactly.
		mScreenWipeIn = (ChaseMini_ScreenWipeIn)ScriptableObject.CreateInstance("ChaseMini_ScreenWipeIn");
		mScreenWipeIn.Constructor(mStandardConstructor);
		
		mWalkingToSegment = (ChaseMini_WalkingToSegment)ScriptableObject.CreateInstance("ChaseMini_WalkingToSegment");
		mWalkingToSegment.Constructor(mStandardConstructor);
		
		mWalkingToTree = (ChaseMini_WalkingToTree)ScriptableObject.CreateInstance("ChaseMini_WalkingToTree");
		mWalkingToTree.Constructor(mStandardConstructor);
		
		mWaitingForTreeClick = (ChaseMini_WaitingForTreeClick)ScriptableObject.CreateInstance("ChaseMini_WaitingForTreeClick");
		mWaitingForTreeClick.Constructor(mStandardConstructor);
		
		mCorrectTree = (ChaseMini_CorrectTree)ScriptableObject.CreateInstance("ChaseMini_CorrectTree");
		mCorrectTree.Constructor(mStandardConstructor);
		
		mIncorrectTree = (ChaseMini_IncorrectTree)ScriptableObject.CreateInstance("ChaseMini_IncorrectTree");
		mIncorrectTree.Constructor(mStandardConstructor);
		
		mGameCompleted = (ChaseMini_GameCompleted)ScriptableObject.CreateInstance("ChaseMini_GameCompleted");
		mGameCompleted.Constructor(mStandardConstructor);
		
		mSniffing = (ChaseMini_Sniffing)ScriptableObject.CreateInstance("ChaseMini_Sniffing");
		mSniffing.Constructor(mStandardConstructor);
		
		mCaliFalling = (ChaseMini_CaliFalling)ScriptableObject.CreateInstance("ChaseMini_CaliFalling");
		mCaliFalling.Constructor(mStandardConstructor);
		
		mCaliRunning = (ChaseMini_CaliRunning)ScriptableObject.CreateInstance("ChaseMini_CaliRunning");
		mCaliRunning.Constructor(mStandardConstructor);
		
		mWalkingToWaypoint = (ChaseMini_WalkingToWayPoint)ScriptableObject.CreateInstance("ChaseMini_WalkingToWayPoint");
		mWalkingToWaypoint.Constructor(mStandardConstructor);
		
		mCaliFallingLastSegment = (ChaseMini_CaliFallingLastSegment)ScriptableObject.CreateInstance("ChaseMini_CaliFallingLastSegment");
		mCaliFallingLastSegment.Constructor(mStandardConstructor);
		
		mCaliRunningToChase = (ChaseMini_CaliRunningToChase)ScriptableObject.CreateInstance("ChaseMini_CaliRunningToChase");
		mCaliRunningToChase.Constructor(mStandardConstructor);
		
		mPuttingOnClothespin = (ChaseMini_PuttingOnClothespin)ScriptableObject.CreateInstance("ChaseMini_PuttingOnClothespin");
		mPuttingOnClothespin.Constructor(mStandardConstructor);
		
		// Play always begins at the first segment.
		mCurrentLevelSegmentIndex = 0;
		
		// Stops the first BoxCollider found under the lead pup from colliding with the first one
		// found under Cali.
		Physics.IgnoreCollision(mLeadPup.gameObject.GetComponentInChildren<BoxCollider>(), mCali.gameObject.GetComponentInChildren<BoxCollider>());
		EnterScreenWipeIn();
	}
	
	/// <summary>
	/// Enters the screen wipe in.
	/// </summary>
	public void EnterScreenWipeIn()
	{
		_stateType = ChaseMiniStateType.ScreenWipeIn;
		
		mStateController.ChangeState(mScreenWipeIn);
	}
	/// <summary>
	/// Enters the walk to tree.
	/// </summary>
	/// <param name="aTree">A tree.</param>
	public void EnterWalkToTree(ChaseMini_Tree aTree)
	{
		mSoundFXPlayer.PlaySoundFX("good", true, false);
		_stateType = ChaseMiniStateType.WalkingToTree;
		
		mStateController.ChangeState(mWalkingToTree);
	}
	/// <summary>
	/// Enters the waiting for tree click.
	/// </summary>
	public void EnterWaitingForTreeClick()
	{
		_stateType = ChaseMiniStateType.WaitingForTreeClick;
		
		mStateController.ChangeState(mWaitingForTreeClick);
	}
	/// <summary>
	/// Enters the walking to way point.
	/// </summary>
	public void EnterWalkingToWayPoint()
	{
		// Places Cali 2.8 units above the current segment's correct tree, so a tree at (4, 0, 10)
		// puts Cali at (4, 2.8, 10). FreezeAll then keeps physics from moving Cali.
		mCali.transform.position = GetCurrentLevelSegment().GetCorrectTree().transform.position + new Vector3(0, 2.8f, 0);
		mCali.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		_stateType = ChaseMiniStateType.WalkingToSegment;
		
		mStateController.ChangeState(mWalkingToWaypoint);
	}
	
	public void EnterClothespinState()
	{
		_stateType = ChaseMiniStateType.Clothespin;
		
		mStateController.ChangeState(mPuttingOnClothespin);
	}
	/// <summary>
	/// Enters the walking to segment.
	/// </summary>
	public void EnterWalkingToSegment()
	{


		// Uses the same placement above the correct tree as EnterWalkingToWayPoint, before the
		// walking-to-segment state begins.
		mCali.transform.position = GetCurrentLevelSegment().GetCorrectTree().transform.position + new Vector3(0, 2.8f, 0);
		mCali.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		_stateType = ChaseMiniStateType.WalkingToSegment;
		
		mStateController.ChangeState(mWalkingToSegment);
	}
	/// <summary>
	/// Enters the correct tree.
	/// </summary>
	public void EnterCorrectTree()
	{
		_stateType = ChaseMiniStateType.CorrectTree;
		
		mStateController.ChangeState(mCorrectTree);
	}
	/// <summary>
	/// Enters the incorrect tree.
	/// </summary>
	public void EnterIncorrectTree()
	{
		_stateType = ChaseMiniStateType.IncorrectTree;
		
		mStateController.ChangeState(mIncorrectTree);
	}
	/// <summary>
	/// Enters the mini game complete.
	/// </summary>
	public void EnterMiniGameComplete()
	{
		mMusic.SetBackgroundMusicClip(mLevelCompleteMusic, false);
		
		_stateType = ChaseMiniStateType.GameCompleted;
		
		mStateController.ChangeState(mGameCompleted);
	}
	/// <summary>
	/// Enters the sniffing.
	/// </summary>
	public void EnterSniffing()
	{		
		_stateType = ChaseMiniStateType.Sniffing;
		
		mStateController.ChangeState(mSniffing);
	}
	/// <summary>
	/// Finishes the sniffing.
	/// </summary>
	public void FinishedSniffing()
	{
		// Replays the animation of the tree last passed to this segment's TreePressed, so it
		// throws if no tree of the segment has been pressed. It then branches on whether another
		// segment follows. With 3 segments, index 1 gives 2 < 3 and enters the correct-tree state.
		// Index 2 gives 3 < 3, which is false, so play goes straight to Cali falling.
		GetCurrentLevelSegment().PlayTreeAnimation();
		
		if(mCurrentLevelSegmentIndex + 1 < mLevelSegments.Length)
		{
			EnterCorrectTree();
		}
		else
		{
			EnterCaliFalling();
		}
	}
	
	/// <summary>
	/// Enters the cali falling.
	/// </summary>
	public void EnterCaliFalling()
	{
		_stateType = ChaseMiniStateType.CaliFalling;
		
		mStateController.ChangeState(mCaliFalling);
	}
	
	/// <summary>
	/// Enters the cali falling last segment.
	/// </summary>
	public void EnterCaliFallingLastSegment()
	{
		_stateType = ChaseMiniStateType.CaliFallingLastSegment;
		
		mStateController.ChangeState(mCaliFallingLastSegment);
	}
	
	/// <summary>
	/// Enters the cali running.
	/// </summary>
	public void EnterCaliRunning()
	{
		_stateType = ChaseMiniStateType.CaliRunning;
		
		mStateController.ChangeState(mCaliRunning);
	}
	
	/// <summary>
	/// Enters the cali running to chase.
	/// </summary>
	public void EnterCaliRunningToChase()
	{
		_stateType = ChaseMiniStateType.CaliRunningToChase;
		
		mStateController.ChangeState(mCaliRunningToChase);
	}
	
	/// <summary>
	/// Completes the current segment.
	/// </summary>
	public void SegmentComplete()
	{
		// With 3 segments, completing index 1 gives 2 and Cali runs on to the next segment.
		// Completing index 2 gives 3, equal to the length, so Cali runs to Chase. After that last
		// step the index is out of range, and GetCurrentLevelSegment must not be called again.
		mCurrentLevelSegmentIndex++;
		
		if(mCurrentLevelSegmentIndex < mLevelSegments.Length)
		{
			EnterCaliRunning();
		}
		else
		{
			EnterCaliRunningToChase();
		}
	}
	/// <summary>
	/// Gets the chase mini state type.
	/// </summary>
	/// <returns>The chase mini state type.</returns>
	public ChaseMiniStateType GetChaseMiniStateType()
	{
		return _stateType;
	}
	/// <summary>
	/// Gets the current level segment.
	/// </summary>
	/// <returns>The current level segment.</returns>
	public ChaseMini_LevelSegment GetCurrentLevelSegment()
	{
		// No bounds check here; the index is valid from StartLevel until SegmentComplete moves
		// past the last segment.
		return mLevelSegments[mCurrentLevelSegmentIndex];
	}
	/// <summary>
	/// Handles a clicked tree.
	/// </summary>
	/// <param name="aLevelSegment">A level segment.</param>
	/// <param name="aTree">A tree.</param>
	public void TreeClicked(ChaseMini_LevelSegment aLevelSegment, ChaseMini_Tree aTree)
	{
		aTree.PlayAnimation();
		
		// A click counts only while waiting for a tree click and only on a tree of the segment in
		// play. A correct tree starts the walk. Any other tree plays the "wrong" clip and leaves
		// the state unchanged, so another tree can be tried.
		if(GetChaseMiniStateType() == ChaseMiniStateType.WaitingForTreeClick && aLevelSegment == GetCurrentLevelSegment() )
		{
			if(aTree == aLevelSegment.GetCorrectTree())
			{
				EnterWalkToTree(aTree);
			}
			else
			{
				mSoundFXPlayer.PlaySoundFX("wrong", false, false);
			}
		}
	}
	/// <summary>
	/// Sets the camera target.
	/// </summary>
	/// <param name="aTracking">A tracking.</param>
	public void SetCameraTarget(Transform aTracking)
	{
	}
	
	public bool BackgroundMusicIsPlaying()
	{
		return mMusic.mBackgroundMusicSource.isPlaying;
	}
	
	
	/// <summary>
	/// Unity passes true here when the app is paused. This pauses gameplay then, but only if
	/// gameplay is not already paused and the pause HUD exists.
	/// </summary>
	private void OnApplicationPause(bool aPaused) 
	{
		if(mHudPauseContainer != null && aPaused && !mGameplayPaused)
		{
			PausePlayButtonClick();
		}
		
	}


}
