using UnityEngine;

public class PawPatrol_HudPauseContainer : UpdateableBehaviour
{
    // the actual buttons in the panel
    public UIButton resumeButton;
    public UIButton missionsButton;
    PawPatrol_Transition mTransition;
    public PawPatrol_SoundFXPlayer mSoundFXPlayer;

    // pointer towards the level script..handy for accessing sound controller
    public Level mLevel;

    /// <summary>
    /// The level found by name replaces the inspector value, so a "World" object with a Level
    /// component must exist.
    /// </summary>
    void Start(){
        // setup button press listeners
        resumeButton.onClick.Add( new EventDelegate( ResumeButtonClick ) );
        missionsButton.onClick.Add( new EventDelegate( MissionsButtonClick ) );

        mTransition = GameObject.Find("Transition").GetComponent<PawPatrol_Transition>();
        mLevel = GameObject.Find("World").GetComponent<Level>();

        // The sound player must be initialised before the pause clips are loaded into it.
        mSoundFXPlayer.init();

        // init the pause voice overs
        for( int i = 0; i < mLevel.mPauseAudioClipsLocalized.Length ; i++ ){
            mSoundFXPlayer.LoadAudioClipLocalizable( "PAUSE_AUDIO_"+i, mLevel.mPauseAudioClipsLocalized[i], 1.0f );
        }
    }

    // show this panel
    public void Show(){
        // ShowHide enables the panel but deactivates the child named "PAUSE_PANEL" on show, and
        // does the reverse on hide.
        ShowHide( true );

        // pause travelling audio clips
        AudioListener.pause = true;

        // play audio clips for pause screen
        for( int i = 0; i < mLevel.mPauseAudioClipsLocalized.Length ; i++ ){
            mSoundFXPlayer.PlaySoundFX( "PAUSE_AUDIO_" + i, true, false);
        }
    }

    // show hide for panel and buttons contained herein
    void ShowHide( bool aShow ){
        // disable the panel
        gameObject.GetComponent<UIPanel>().enabled = aShow;
        // A child named "PAUSE_PANEL" must exist, or this line throws.
        transform.FindChild("PAUSE_PANEL").gameObject.SetActive( !aShow );

        // disable the buttons
        resumeButton.enabled = aShow;
        missionsButton.enabled = aShow;
        resumeButton.gameObject.GetComponent<BoxCollider>().enabled = aShow;
        missionsButton.gameObject.GetComponent<BoxCollider>().enabled = aShow;
    }

    // hide this panel
    public void Hide(){
        ShowHide( false );
        // Resume travelling audio clips
        AudioListener.pause = false;
        mSoundFXPlayer.StopSoundFX( true, false );
    }

    #region public button methods
    void ResumeButtonClick(){
    }

    /// <summary>
    /// The colliders are disabled first so a second tap cannot start another transition.
    /// </summary>
    void MissionsButtonClick(){
        // disable the buttons
        resumeButton.gameObject.GetComponent<BoxCollider>().enabled = false;
        missionsButton.gameObject.GetComponent<BoxCollider>().enabled = false;

        // The time scale is restored before the transition starts, in case the pause had frozen it
        // and stopped the wipe from playing.
        Time.timeScale = 1.0f;
        mTransition.signalTransitionComplete.AddListener( ScreenWipeComplete );
        // User data is reset before leaving for the mission select screen.
        PawPatrol_User.ResetUserData();
        mTransition.TransitionOut();
    }
    #endregion

    public override void Exit(){
        Destroy( gameObject );
    }

    #region animation event listeners
    void ScreenWipeComplete( bool aTransitionIn ){
        PawPatrol_Globals.SwitchLevel( "MissionSelectScreen" );
        return;
    }
    #endregion
}
