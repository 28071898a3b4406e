/*
 * Runs the bulldozer snowball level. OnStart finds the scene objects, builds one shared Hashtable
 * of them, constructs the bulldozer from it, loads sounds, hooks the pause button and calls
 * StartLevel. StartLevel creates each gameplay state as a ScriptableObject, constructs it from the
 * same table and enters the screen wipe; from then on the states drive the flow by calling the
 * Enter methods here, each of which records a state tag and swaps the state. Snowballs go from the
 * pile into mSnowballsLeft, are taken at random by GrabSnowball and released by LoweringComplete,
 * which completes the game once the list is empty.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

public class RubbleMini_Controller : Controller
{
    public AudioClip mLevelCompleteMusic;
    public enum RubbleMiniStateType
    {
        ScreenWipeIn,
        RaiseBucket,
        LowerBucket,
        MovingEmpty,
        CarryingSnowball,
        GameCompleted,
        WaitingForClick,
        ReturnToPile,
        WaitingForSign
    }

    protected RubbleMiniBulldozer mBulldozer;
    protected GameObject mRoot;
    protected PawPatrol_Hud mHud;
    protected RubbleMini_Camera mCamera;
    protected Hashtable mStandardConstructor;
    public PawPatrol_SoundFXPlayer mSoundFXPlayer;
    public ParticleSystem mCompleteParticles;

    private PawPatrol_Music mMusic;
    private int mCurrentLevelSegmentIndex = 0;
    private RubbleMini_MovingEmptyState mMovingEmptyState;
    private RubbleMini_CarryingSnowballState mCarryingSnowballState;
    private RubbleMini_GameCompleted mGameCompletedState;
    private RubbleMini_RaiseBucket mRaiseBucketState;
    private RubbleMini_LowerBucket mLowerBucketState;
    private RubbleMini_ReturnToPile mReturnToPile;
    private RubbleMini_ScreenWipeIn mScreenWipeIn;
    private RubbleMini_WaitingForSign mWaitingForSign;
    private RubbleMini_WaitingForClick mWaitingForClick;
    private RubbleMini_MovingToPickupState mMovingToPickupState;
    protected PawPatrol_Transition mTransition;

    /// <summary>
    /// Only DozerClicked reads this tag in this class, and GetRubbleMiniStateType exposes it; it
    /// need not name the running state.
    /// </summary>
    private RubbleMiniStateType _stateType;

    public float mYRotationOffset;
    public GameObject mSnowpile;
    /// <summary>
    /// Snowballs not yet picked up; mSnowballs keeps every snowball found in the pile.
    /// </summary>
    public List<RubbleMini_Snowball> mSnowballsLeft;
    public RubbleMini_Snowball[] mSnowballs;

    public RubbleMini_Sign mLeftSign;
    public RubbleMini_Sign mRightSign;
    public bool mLeftButtonPressed;
    public bool mRightButtonPressed;
    private int mSnowballIndex;
    private int mSnowballsMoved;
    public RubbleMini_Sign mCurrentSign;

    protected PawPatrol_HudPauseContainer mHudPauseContainer;
    public bool mGameplayPaused;
    public bool voPlaying;

    protected override void OnStart()
    {
        base.OnStart();

        Application.targetFrameRate = 60;
        
        // Characters pass through objects on the ignore-collisions layer, which every snowball
        // joins in its Start.
        Physics.IgnoreLayerCollision(PawPatrol_Layers.CHARACTER_LAYER, PawPatrol_Layers.IGNORE_COLLISIONS_LAYER);

        // Baseline tilt, taken as the device's y acceleration at startup and negated.
        mYRotationOffset = iPhoneInput.acceleration.y * -1;
        // GameObject.Find returns null when no object has the name, so a scene lacking "SnowPile",
        // "Bulldozer", "Root", "HudPauseContainer", "Hud" or "Transition" makes these lines throw;
        // GetComponentsInChildren skips inactive children here.
        mSnowballs = GameObject.Find("SnowPile").GetComponentsInChildren<RubbleMini_Snowball>();
        mSnowballsLeft = new List<RubbleMini_Snowball>();
        // The list is a copy, so removing picked balls leaves mSnowballs whole.
        for (int i = 0; i < mSnowballs.Length; i++)
            mSnowballsLeft.Add(mSnowballs[i]);

        mBulldozer = GameObject.Find("Bulldozer").GetComponent<RubbleMiniBulldozer>();
        mRoot = GameObject.Find("Root");

        mHudPauseContainer = GameObject.Find("HudPauseContainer").GetComponent<PawPatrol_HudPauseContainer>();
        mHudPauseContainer.resumeButton.onClick.Add(new EventDelegate(ResumeButtonClick));

        mHud = GameObject.Find("Hud").GetComponent<PawPatrol_Hud>();

        mTransition = GameObject.Find("Transition").GetComponent<PawPatrol_Transition>();
        mCamera = mRoot.GetComponentInChildren<RubbleMini_Camera>();
        mMusic = mRoot.GetComponentInChildren<PawPatrol_Music>();

        // These keys are what the bulldozer and the states look up in their Constructor; Hashtable
        // gives null for a key that was never added, so a misspelt key shows up later as a null
        // field.
        mStandardConstructor = new Hashtable();
        mStandardConstructor.Add("camera", mCamera);
        mStandardConstructor.Add("background_music", mMusic);
        // mSoundFXPlayer is public and never looked up, so it must be assigned before OnStart.
        mStandardConstructor.Add("soundFX", mSoundFXPlayer);
        mStandardConstructor.Add("bulldozer", mBulldozer);
        mStandardConstructor.Add("root", mRoot);
        mStandardConstructor.Add("hud", mHud);
        mStandardConstructor.Add("rubblemini_controller", this);
        mStandardConstructor.Add("transition", mTransition);

        mBulldozer.Constructor(mStandardConstructor);

        mSoundFXPlayer.mBGMusic = mMusic;
        mSoundFXPlayer.init();

        LoadSoundFX();
        SetupHud();
        // StartLevel comes last because every state it creates is constructed from the table built
        // above.
        StartLevel();
    }

    private void LoadSoundFX()
    {
        mSoundFXPlayer.LoadAudioClipLocalizable("intro1", "/Rubble/rubble_mini_intro_blocking", 0.5F);
        mSoundFXPlayer.LoadAudioClipLocalizable("intro2", "/Rubble/rubble_mini_intro_cleartheway", 0.5F);
        mSoundFXPlayer.LoadAudioClipLocalizable("intro3", "/Rubble/rubble_mini_intro_tappiles", 0.5F);
        mSoundFXPlayer.LoadAudioClipLocalizable("intro4", "/Rubble/rubble_mini_then", 0.5F);
        mSoundFXPlayer.LoadAudioClipLocalizable("intro5", "/Rubble/rubble_mini_tilt", 0.5F);

        mSoundFXPlayer.LoadAudioClipLocalizable("hint_tap", "/Rubble/rubble_mini_intro_tappiles_alt", 0.5F);
        mSoundFXPlayer.LoadAudioClipLocalizable("hint", "/Rubble/rubble_mini_tiltdevice", 0.5F);

        mSoundFXPlayer.LoadAudioClipLocalizable("good", "/Rubble/rubble_mini_greatgoing", 0.5F);
        // Two clips are loaded under "good" and two under "wrong"; playback only ever names the
        // key.
        mSoundFXPlayer.LoadAudioClipLocalizable("good", "/Rubble/rubble_mini_supersorting", 0.5F);

        mSoundFXPlayer.LoadAudioClipLocalizable("complete", "/Rubble/rubble_mini_success", 0.5F);
        mSoundFXPlayer.LoadAudioClipLocalizable("complete_alt", "/Rubble/rubble_mini_success_alt", 0.5F);
        mSoundFXPlayer.LoadAudioClipLocalizable("complete_2", "/Rubble/rubble_mini_savedjake", 0.5F);
        
        mSoundFXPlayer.LoadAudioClipLocalizable("wrong", "/Rubble/rubble_mini_oops", 0.5F);
        mSoundFXPlayer.LoadAudioClipLocalizable("wrong", "/Rubble/rubble_mini_purightleft", 0.5F);
        
        mSoundFXPlayer.LoadAudioClip("dozer", "audio/fx/mountain/dozer_bucket_raise_lower", 0.5F);
        mSoundFXPlayer.LoadAudioClip("dozer_running", "audio/fx/mountain/dozer_loop", 0.5F);
        mSoundFXPlayer.LoadAudioClip("dozer_start", "audio/fx/mountain/dozer_engine_start", 0.5F);

        
        mSoundFXPlayer.LoadAudioClipLocalizable("complete_ryder", "/Ryder/ryder_missiongreeting_pawonaroll", 0.5F);

        
        mSoundFXPlayer.PlaySoundFXOneShot("dozer_start", 0.5F);
        // The engine start plays once, and the running clip is set to repeat through the source
        // that is returned.
        mSoundFXPlayer.PlaySoundFXOneShot("dozer_running", 0.5F).loop = true;
    }

    public void PlayEncouragementSound()
    {
        mSoundFXPlayer.PlaySoundFX("good", false, true);
    }

    public void PlayWrongSound()
    {
        // voPlaying stays true until the sound player signals that its audio queue finished; each
        // call adds VOComplete as a listener again.
        voPlaying = true;
        mSoundFXPlayer.PlaySoundFX("wrong", false, true);
        mSoundFXPlayer.signalAudioQueueComplete.AddListener(VOComplete);
    }

    void VOComplete()
    {
        voPlaying = false;
    }

    private void SetupHud()
    {
        mHud.mPausePlayButton.onClick.Add(new EventDelegate(PausePlayButtonClick));
    }

    private void TogglePause()
    {
        mGameplayPaused = !mGameplayPaused;
        // A time scale of 0 halts physics and time-scaled motion, and 1 restores normal speed.
        Time.timeScale = mGameplayPaused ? 0 : 1;
        
        if ( mGameplayPaused )
        {
            // Besides pausing its audio and the music, the sound player component itself is
            // disabled while paused.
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

    private void Update()
    {
        // On Android, Unity reports the back button as Escape, so it toggles pause as well.
        if (Input.GetKeyDown(KeyCode.Escape))
            TogglePause();
    }

    private void PausePlayButtonClick()
    {
        TogglePause();
    }

    private void ResumeButtonClick()
    {
        TogglePause();
        // After resuming, the resume and missions buttons lose their colliders so they stop taking
        // presses; this class does not re-enable them.
        mHudPauseContainer.resumeButton.gameObject.GetComponent<BoxCollider>().enabled = false;
        mHudPauseContainer.missionsButton.gameObject.GetComponent<BoxCollider>().enabled = false;
    }

    private void ShowHide(bool aShow)
    {
        if (aShow)
            mHudPauseContainer.Show();
        else
            mHudPauseContainer.Hide();
    }

    protected virtual void StartLevel()
    {
        // Every state is created and constructed before any is entered.
        mScreenWipeIn = ScriptableObject.CreateInstance<RubbleMini_ScreenWipeIn>();
        mScreenWipeIn.Constructor(mStandardConstructor);
        mMovingEmptyState = ScriptableObject.CreateInstance<RubbleMini_MovingEmptyState>();
        mMovingEmptyState.Constructor(mStandardConstructor);
        mCarryingSnowballState = ScriptableObject.CreateInstance<RubbleMini_CarryingSnowballState>();
        mCarryingSnowballState.Constructor(mStandardConstructor);
        mGameCompletedState = ScriptableObject.CreateInstance<RubbleMini_GameCompleted>();
        mGameCompletedState.Constructor(mStandardConstructor);
        mRaiseBucketState = ScriptableObject.CreateInstance<RubbleMini_RaiseBucket>();
        mRaiseBucketState.Constructor(mStandardConstructor);
        mLowerBucketState = ScriptableObject.CreateInstance<RubbleMini_LowerBucket>();
        mLowerBucketState.Constructor(mStandardConstructor);
        mReturnToPile = ScriptableObject.CreateInstance<RubbleMini_ReturnToPile>();
        mReturnToPile.Constructor(mStandardConstructor);
        mWaitingForSign = ScriptableObject.CreateInstance<RubbleMini_WaitingForSign>();
        mWaitingForSign.Constructor(mStandardConstructor);
        mWaitingForClick = ScriptableObject.CreateInstance<RubbleMini_WaitingForClick>();
        mWaitingForClick.Constructor(mStandardConstructor);
        mMovingToPickupState = ScriptableObject.CreateInstance<RubbleMini_MovingToPickupState>();
        mMovingToPickupState.Constructor(mStandardConstructor);

        // The five intro clips are requested in order.
        mSoundFXPlayer.PlaySoundFX("intro1", true, false);
        mSoundFXPlayer.PlaySoundFX("intro2", true, false);
        mSoundFXPlayer.PlaySoundFX("intro3", true, false);
        mSoundFXPlayer.PlaySoundFX("intro4", true, false);
        mSoundFXPlayer.PlaySoundFX("intro5", true, false);

        Physics.IgnoreLayerCollision(PawPatrol_Layers.CHARACTER_LAYER, PawPatrol_Layers.IGNORE_COLLISIONS_LAYER);

        // Entered only after every state exists, since later transitions hand over these
        // instances.
        EnterScreenWipeIn();
    }

    public void EnterScreenWipeIn()
    {
        _stateType = RubbleMiniStateType.ScreenWipeIn;
        mStateController.ChangeState(mScreenWipeIn);
    }

    public void EnterMovingToPickup()
    {
        _stateType = RubbleMiniStateType.ScreenWipeIn; // this is to allow switching between move to pickup state and others
        mStateController.ChangeState(mMovingToPickupState);
    }

    public void EnterMovingEmpty()
    {
        _stateType = RubbleMiniStateType.MovingEmpty;
        mStateController.ChangeState(mMovingEmptyState);
    }

    public void EnterRaiseBucket()
    {
        _stateType = RubbleMiniStateType.RaiseBucket;
        mStateController.ChangeState(mRaiseBucketState);
    }

    public void EnterLowerBucket()
    {
        _stateType = RubbleMiniStateType.LowerBucket;
        mStateController.ChangeState(mLowerBucketState);
    }

    public void EnterCarryingSnowball()
    {
        _stateType = RubbleMiniStateType.CarryingSnowball;
        mStateController.ChangeState(mCarryingSnowballState);
    }

    public void EnterWaitingForSign()
    {
        _stateType = RubbleMiniStateType.ReturnToPile;
        mStateController.ChangeState(mWaitingForSign);
    }

    public void EnterReturnToPile()
    {
        _stateType = RubbleMiniStateType.ReturnToPile;
        mStateController.ChangeState(mReturnToPile);
    }

    public void EnterGameComplete()
    {
        mMusic.SetBackgroundMusicClip(mLevelCompleteMusic, false);
        _stateType = RubbleMiniStateType.GameCompleted;
        mStateController.ChangeState(mGameCompletedState);
    }

    public void EnterWaitingForClick()
    {
        _stateType = RubbleMiniStateType.WaitingForClick;
        mStateController.ChangeState(mWaitingForClick);
    }

    public RubbleMiniStateType GetRubbleMiniStateType()
    {
        return _stateType;
    }

    public bool BackgroundMusicIsPlaying()
    {
        return mMusic.mBackgroundMusicSource.isPlaying;
    }

    public void DozerClicked()
    {
        // Clicks count only while waiting for a click; EnterMovingToPickup then changes the tag,
        // so further clicks are ignored until the tag is WaitingForClick again.
        if ( _stateType == RubbleMiniStateType.WaitingForClick )
            EnterMovingToPickup();
    }

    public void GrabSnowball()
    {
        // Needs at least one snowball left; with an empty pool the index lookup throws.
        RubbleMini_Snowball aSnowball = GetNextSnowball();
        // Collider off, gravity off and a sleeping body keep the ball still while it rides in the
        // bucket as a child of the anchor.
        aSnowball.mCollider.enabled = false;
        aSnowball.mRigidBody.useGravity = false;
        aSnowball.mRigidBody.Sleep();

        mBulldozer.mCarryingSnowball = aSnowball;

        mBulldozer.mCarryingSnowball.gameObject.transform.parent = mBulldozer.mBucketLocation.transform;
        PlayEncouragementSound();
    }

    public void LoweringComplete()
    {
        PlayEncouragementSound();

        // Unparenting keeps the ball's world position, so physics takes over where the bucket left
        // it.
        mBulldozer.mCarryingSnowball.gameObject.transform.parent = null;

        mBulldozer.mCarryingSnowball.mCollider.enabled = true;
        mBulldozer.mCarryingSnowball.mRigidBody.WakeUp();
        mBulldozer.mCarryingSnowball.mRigidBody.useGravity = true;
        // None clears the full freeze set in the snowball's Start, so the dropped ball can roll.
        mBulldozer.mCarryingSnowball.mRigidBody.constraints = RigidbodyConstraints.None;

        // Integer Random.Range excludes its upper bound, so the sideways force is -20..19, while
        // the force along z is fixed at -100 in the default force mode.
        mBulldozer.mCarryingSnowball.rigidbody.AddForce(new Vector3(UnityEngine.Random.Range(-20, 20), 0, -100));

        // The ball left the pool when it was grabbed, so dropping the last one finds the list
        // empty: with one left at grab time the count here is 0 and the game completes.
        if ( mSnowballsLeft.Count == 0 )
        {
            EnterGameComplete();
        }
        else
        {
            EnterMovingEmpty();
        }
    }

    public RubbleMini_Snowball GetNextSnowball()
    {
        // Integer Random.Range excludes the upper bound, so with 3 balls left the index is 0, 1 or 2;
        // with 1 left it is 0.
        int aIndex = UnityEngine.Random.Range( 0, mSnowballsLeft.Count );

        RubbleMini_Snowball aSnowball = mSnowballsLeft[aIndex];
        mSnowballsLeft.Remove(aSnowball);

        return aSnowball;
    }

    public RubbleMini_Sign GetClosestSign()
    {
        RubbleMini_Sign aSign = null;

        float aDist = 99999999f;
        return aSign;
    }

    public void LeftButton(bool isDown)
    {
        // Stores whether each move button is currently held.
        mLeftButtonPressed = isDown;
    }

    public void RightButton(bool isDown)
    {
        mRightButtonPressed = isDown;
    }

    private void OnApplicationPause(bool aPaused)
    {
        // Suspending the app pauses gameplay through the pause-button path unless it is already
        // paused; the null check covers a suspension that comes before OnStart set up the
        // container.
        if (mHudPauseContainer != null && aPaused && !mGameplayPaused )
        {
            PausePlayButtonClick();
        }
    }
}
