/*
 * Runs the search mini-game. At start it keeps one random hiding-spot set, draws five distinct
 * object types to find, removes trash of other types, and creates the states. All of these states
 * share one Hashtable of scene references. The Enter methods record a state type and ask
 * mStateController to switch. FoundObject scores the current object against the targets, and
 * EnterSearching ends the game once none remain. Escape and the pause button toggle a pause that
 * sets Time.timeScale to zero, and going to the background also pauses.
 */
using UnityEngine;
using System.Collections;

public class ZumaMini_Controller : Controller
{
    /// <summary>
    /// Recorded by each Enter method before the state change, and returned by GetZumaMiniStateType.
    /// </summary>
    public enum ZumaMiniStateType
    {
        ScreenWipeIn,
        Searching,
        SwimmingToObject,
        SwimmingToStart,
        GameCompleted,
    }

    public Light mSpotLight;
    /// <summary>
    /// Scales the Slerp factor in RotationLight, so higher values turn the spotlight faster.
    /// </summary>
    public float mLightFollowSpeed = 5;
    public Vector3 lookAt;
    public AudioClip mLevelCompleteMusic;

    public ZumaMini_Object mCurrentObject;
    public Vector3 mLightTarget;
    public GameObject mStartPosition;
    public PawPatrol_SoundFXPlayer mSoundFXPlayer;
    public ZumaMini_Hud mHud;
    /// <summary>
    /// Filled in OnStart with five distinct types; slot i matches HUD item sprite i.
    /// </summary>
    public ZumaMini_Object.ZumaMini_ObjectType[] mObjectsToFind;
    public GameObject mTweenLocation;
    public ParticleSystem mCompleteParticles;


    protected ZumaMini_Searching mSearching;
    protected ZumaMini_SwimmingToObject mSwimmingToObject;
    protected ZumaMini_SwimmingToStart mSwimmingToStart;
    protected ZumaMini_GameCompleted mGameCompleted;
    protected ZumaMini_ScreenWipeIn mScreenWipeIn;
    protected LeadPup mLeadPup;
    protected GameObject mRoot;
    protected PawPatrolCamera mCamera;
    protected PawPatrol_Transition mTransition;
    /// <summary>
    /// Built once in OnStart and passed to the sound player and to every state's Constructor.
    /// </summary>
    protected Hashtable mStandardConstructor;
    /// <summary>
    /// Starts at mObjectsToFind.Length and drops by one for each target found. At zero,
    /// EnterSearching moves to game completion.
    /// </summary>
    protected int mObjectsLeft;
    private PawPatrol_Music mMusic;
    private ZumaMiniStateType _stateType;
    private int mFoundObjectCount;
    protected PawPatrol_HudPauseContainer mHudPauseContainer;
    /// <summary>
    /// True while paused; TogglePause flips it together with Time.timeScale.
    /// </summary>
    public bool mGameplayPaused = false;
    public UIButton mPauseButton;

    protected override void OnStart()
    {
        base.OnStart();

        // Optimize
        QualitySettings.pixelLightCount = 1;
        Application.targetFrameRate = 60;

        mRoot = GameObject.Find("Root");
        mLeadPup = GameObject.Find("LeadPup").GetComponent<LeadPup>();
        mTransition = GameObject.Find("Transition").GetComponent<PawPatrol_Transition>();
        // Places the start position wherever the pup begins the level.
        mStartPosition.transform.position = mLeadPup.transform.position;

        mCamera = mRoot.GetComponentInChildren<PawPatrolCamera>();
        mMusic = mRoot.GetComponentInChildren<PawPatrol_Music>();
        mHudPauseContainer = GameObject.Find("HudPauseContainer").GetComponent<PawPatrol_HudPauseContainer>();
        mHudPauseContainer.resumeButton.onClick.Add(new EventDelegate(ResumeButtonClick));

        // Must be filled before mSoundFXPlayer.Constructor and StartLevel, which pass it on to the
        // sound player and the states.
        mStandardConstructor = new Hashtable();
        mStandardConstructor.Add("camera", mCamera);
        mStandardConstructor.Add("background_music", mMusic);
        mStandardConstructor.Add("leadPup", mLeadPup);
        mStandardConstructor.Add("root", mRoot);
        mStandardConstructor.Add("hud", mHud);
        mStandardConstructor.Add("zumamini_controller", this);
        mStandardConstructor.Add("transition", mTransition);
        mStandardConstructor.Add("soundFX", mSoundFXPlayer);


        // Order matters here. Hiding spots are pruned first and targets drawn next. Only then can
        // HideOtherObjects compare items against mObjectsToFind, and only then can mObjectsLeft be
        // read from the filled array.
        SelectHidingSpotsSet();
        SetupObjectsToFind();
        HideOtherObjects();

        mLeadPup.mSpeedParticles.Pause();

        mSoundFXPlayer.Constructor(mStandardConstructor);
        mObjectsLeft = mObjectsToFind.Length;
        SetupHud();
        LoadSounds();
        StartLevel();
    }

    private void SelectHidingSpotsSet()
    {
        ZumaMini_ItemSet[] itemSets = mRoot.GetComponentsInChildren<ZumaMini_ItemSet>();
        // Integer Random.Range excludes the maximum, so setToKeep runs from 0 to Length − 1, and
        // every other set is destroyed.
        int setToKeep = Random.Range(0, itemSets.Length);

        for (int i = 0; i < itemSets.Length; i++)
        {
            if (i != setToKeep)
                Destroy(itemSets[i].gameObject);
        }
    }

    private void SetupObjectsToFind()
    {
        mObjectsToFind = new ZumaMini_Object.ZumaMini_ObjectType[5];
        {
            ZumaMini_Object.ZumaMini_ObjectType type;
            for (int i = 0; i < 5; i++)
            {
                // Random.Range(0, 12) yields 0 to 11, so only Apple through Hat can be drawn;
                // StarFish, Fish and Tutrle never become targets.
                type = (ZumaMini_Object.ZumaMini_ObjectType)Random.Range(0, 12);
                bool isNew = true;
                for (int j = 0; j < i; j++)
                {
                    if (type == mObjectsToFind[j])
                    {
                        isNew = false;
                    }
                }

                if (isNew)
                {
                    mObjectsToFind[i] = type;
                }
                else
                {
                    // A duplicate decrements i so the same slot is drawn again. The loop ends only
                    // once it holds five distinct types, which twelve candidates allow.
                    i--;
                }
            }
        }

        for (int i = 0; i < mObjectsToFind.Length; i++)
        {
            // HUD sprites start as the _off variant of the object's name; for example, Boot gives
            // boot_off. SetHudFoundItem later swaps in the _on variant.
            mHud.mItemSprites[i].spriteName = GetObjectName(mObjectsToFind[i]) + "_off";
        }
    }

    private void HideOtherObjects()
    {
        // Destroy takes effect after the current frame, so objects under the item sets removed
        // earlier in OnStart are still listed here.
        ZumaMini_Object[] items = mRoot.GetComponentsInChildren<ZumaMini_Object>();
        for (int i = 0; i < items.Length; i++)
        {
            // Only trash whose type is not a target is removed; objects with mIsTrash false stay
            // regardless of type.
            if (items[i].mIsTrash)
            {
                bool notToFind = true;
                for (int j = 0; j < mObjectsToFind.Length; j++)
                {
                    if(mObjectsToFind[j] == items[i].mType)
                    {
                        notToFind = false;
                    }
                }

                if(notToFind)
                {
                    Destroy(items[i].gameObject);
                }
            }
        }
    }


    /// <summary>
    /// Returns the sprite base name for a type; StarFish and Tutrle have no case and give an empty
    /// string.
    /// </summary>
    private string GetObjectName(ZumaMini_Object.ZumaMini_ObjectType aType)
    {
        switch (aType)
        {
            case ZumaMini_Object.ZumaMini_ObjectType.Apple:
                return "box";
            case ZumaMini_Object.ZumaMini_ObjectType.Boot:
                return "boot";
            case ZumaMini_Object.ZumaMini_ObjectType.Detergent:
                return "detergent";
            case ZumaMini_Object.ZumaMini_ObjectType.Fish:
                return "fish";
            case ZumaMini_Object.ZumaMini_ObjectType.Flipper:
                return "car";
            case ZumaMini_Object.ZumaMini_ObjectType.Jar:
                return "jug";
            case ZumaMini_Object.ZumaMini_ObjectType.MilkCarton:
                return "milk";
            case ZumaMini_Object.ZumaMini_ObjectType.SoccerBall:
                return "soccer";
            case ZumaMini_Object.ZumaMini_ObjectType.SodaCan:
                return "soda";
            case ZumaMini_Object.ZumaMini_ObjectType.TinCan:
                return "can";
            case ZumaMini_Object.ZumaMini_ObjectType.Tire:
                return "tire";
            case ZumaMini_Object.ZumaMini_ObjectType.WaterBottle:
                return "bottle";
            case ZumaMini_Object.ZumaMini_ObjectType.Hat:
                return "hat";
            default:
                return string.Empty;
        }
    }

    private void LoadSounds()
    {
        mSoundFXPlayer.LoadAudioClipLocalizable("intro_1", "/Zuma/zuma_mini_intro_storm", 0.5f);
        mSoundFXPlayer.LoadAudioClipLocalizable("intro_2", "/Zuma/zuma_mini_intro_recyclableitems", 0.5f);
        mSoundFXPlayer.LoadAudioClipLocalizable("intro_3", "/Zuma/zuma_mini_intro_dragfinger", 0.5f);
        mSoundFXPlayer.LoadAudioClipLocalizable("hint", "/Zuma/zuma_mini_intro_dragfinger_hint", 0.5f);
        mSoundFXPlayer.LoadAudioClipLocalizable("good", "/Zuma/zuma_mini_sweetfind", 0.5f);
        // Several clips are loaded under the same good key, and two under the wrong key.
        mSoundFXPlayer.LoadAudioClipLocalizable("good", "/Zuma/zuma_mini_greatcatch", 0.5f);
        mSoundFXPlayer.LoadAudioClipLocalizable("good", "/Zuma/zuma_mini_dude", 0.5f);
        mSoundFXPlayer.LoadAudioClipLocalizable("good", "/Zuma/zuma_mini_cleaner", 0.5f);
        mSoundFXPlayer.LoadAudioClipLocalizable("wrong", "/Zuma/zuma_mini_notthat", 0.5f);
        mSoundFXPlayer.LoadAudioClipLocalizable("wrong", "/Zuma/zuma_mini_nope", 0.5f);
        mSoundFXPlayer.LoadAudioClipLocalizable("complete_1", "/Zuma/zuma_mini_greatjob", 0.5f);
        mSoundFXPlayer.LoadAudioClipLocalizable("complete_2", "/Zuma/zuma_mini_success", 0.5f);
        mSoundFXPlayer.LoadAudioClip("water", "audio/fx/pier/underwater_loop", 0.5f);
        mSoundFXPlayer.LoadAudioClipLocalizable("complete_ryder", "/Ryder/ryder_missiongreeting_pawonaroll", 0.5f);
        //Play underwater water
        {
            // The underwater sound starts right after loading; the AudioSource returned by the
            // one-shot call is set to loop.
            AudioSource audio = mSoundFXPlayer.PlaySoundFXOneShot("water", 0.5f);
            audio.loop = true;
        }
    }

    public void PlayGoodSound()
    {
        mSoundFXPlayer.PlaySoundFX("good", false, true);
    }

    public void PlayWrongSound()
    {
        mSoundFXPlayer.PlaySoundFX("wrong", false, true);
    }

    /// <summary>
    /// Calls Found on the current object and switches to SwimmingToStart before scoring. A target
    /// type lights its HUD slot, lowers mObjectsLeft and sets the count to 5 − mObjectsLeft, so the
    /// first find shows 1. Non-target trash still plays the good sound, and other objects play the
    /// wrong one. Returns whether a target matched.
    /// </summary>
    public bool FoundObject()
    {
        mCurrentObject.Found(this);
        EnterSwimmingToStart();

        for (int i = 0; i < mObjectsToFind.Length; i++)
        {
            if(mObjectsToFind[i] == mCurrentObject.mType)
            {
                SetHudFoundItem(i, mCurrentObject.mType);
                mObjectsLeft--;
                mHud.SetCount(5 - mObjectsLeft);
                PlayGoodSound();
                return true;
            }
        }

        if (mCurrentObject.mIsTrash)
            PlayGoodSound();
        else
            PlayWrongSound();

        return false;
    }

    private void SetHudFoundItem(int aIndex, ZumaMini_Object.ZumaMini_ObjectType aType)
    {
        mHud.mItemSprites[aIndex].spriteName = GetObjectName(aType) + "_on";
    }

    private void SetupHud()
    {
        mPauseButton.onClick.Add(new EventDelegate(PausePlayButtonClick));
    }

    private void TogglePause()
    {
        mGameplayPaused = !mGameplayPaused;
        // A timeScale of 0 halts time-scaled updates and physics, and the sound player and music
        // are paused with it; unpausing restores all of them.
        Time.timeScale = mGameplayPaused ? 0 : 1;

        if (mGameplayPaused)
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

    private void Update()
    {
        // Escape is checked every frame, so each press flips the pause on or off.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            TogglePause();
        }
    }

    private void PausePlayButtonClick()
    {
        TogglePause();
    }

    private void ResumeButtonClick()
    {
        TogglePause();
        // After resuming, the colliders on both pause-panel buttons are turned off so those
        // buttons no longer register clicks.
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
        // Each state is a ScriptableObject created per level and handed the shared Hashtable. All
        // of them must exist before EnterScreenWipeIn switches to the first one.
        mScreenWipeIn = ScriptableObject.CreateInstance<ZumaMini_ScreenWipeIn>();
        mScreenWipeIn.Constructor(mStandardConstructor);

        mSearching = ScriptableObject.CreateInstance<ZumaMini_Searching>();
        mSearching.Constructor(mStandardConstructor);

        mSwimmingToObject = ScriptableObject.CreateInstance<ZumaMini_SwimmingToObject>();
        mSwimmingToObject.Constructor(mStandardConstructor);

        mSwimmingToStart = ScriptableObject.CreateInstance<ZumaMini_SwimmingToStart>();
        mSwimmingToStart.Constructor(mStandardConstructor);

        mGameCompleted = ScriptableObject.CreateInstance<ZumaMini_GameCompleted>();
        mGameCompleted.Constructor(mStandardConstructor);

        
        EnterScreenWipeIn();

        // The intro lines are requested after the wipe-in starts and rely on LoadSounds having
        // registered them.
        mSoundFXPlayer.PlaySoundFX("intro_1", true, false);
        mSoundFXPlayer.PlaySoundFX("intro_2", true, false);
        mSoundFXPlayer.PlaySoundFX("intro_3", true, false);

    }


    public void RotationLight()
    {
        // Slerp by deltaTime × mLightFollowSpeed eases the spotlight toward mLightTarget. At 60
        // fps and speed 5, each call covers about 8% of the remaining angle.
        Quaternion lookAtRotation = Quaternion.LookRotation(mLightTarget - mSpotLight.transform.position);
        mSpotLight.transform.rotation = Quaternion.Slerp(mSpotLight.transform.rotation, lookAtRotation, Time.deltaTime * mLightFollowSpeed);
    }

    public void EnterScreenWipeIn()
    {
        _stateType = ZumaMiniStateType.ScreenWipeIn;
        mStateController.ChangeState(mScreenWipeIn);
    }

    public void EnterSearching()
    {
        // Searching is not re-entered with nothing left; at zero the game-complete state starts
        // instead.
        if (mObjectsLeft == 0)
        {
            EnterMiniGameComplete();
        }
        else
        {
            _stateType = ZumaMiniStateType.Searching;
            mStateController.ChangeState(mSearching);
        }

    }

    public void EnterSwimmingToObject()
    {
        // Counts each entry into SwimmingToObject.
        mFoundObjectCount++;
        _stateType = ZumaMiniStateType.SwimmingToObject;
        mStateController.ChangeState(mSwimmingToObject);
    }

    public void EnterSwimmingToStart()
    {
        _stateType = ZumaMiniStateType.SwimmingToStart;
        mStateController.ChangeState(mSwimmingToStart);
    }

    public void EnterMiniGameComplete()
    {
        // Switches the background music to mLevelCompleteMusic before the completion state starts.
        mMusic.SetBackgroundMusicClip(mLevelCompleteMusic, false);
        _stateType = ZumaMiniStateType.GameCompleted;
        mStateController.ChangeState(mGameCompleted);
    }

    public ZumaMiniStateType GetZumaMiniStateType()
    {
        return _stateType;
    }

    public bool BackgroundMusicIsPlaying()
    {
        return mMusic.mBackgroundMusicSource.isPlaying;
    }

    private void OnApplicationPause(bool aPaused)
    {
        // Only going to the background is handled. An unpaused game is paused through the same
        // path as the button, and returning to the app leaves it paused until the player resumes.
        if (mHudPauseContainer != null)
        {
            if (aPaused)
            {
                if (!mGameplayPaused)
                    PausePlayButtonClick();
            }
        }
    }
}
