/*
 * Drives the tutorial overlay. SetStep highlights the icon for the current step, StepComplete
 * flashes a check mark, and Update replays a reminder voice-over after a stretch of silence; the
 * skip button is passed upstream as a signal. initVO must supply the clip names and sound player
 * before any reminder can play.
 */
using UnityEngine;
using strange.extensions.signal.impl;

public class PawPatrol_HudTutorial: UpdateableBehaviour {

    enum TutorialSteps
    {
        jump = 0,
        doublejump = 1,
        supportpup = 2,
    };

    public UIButton mSkipButton;
    public UISprite[] mStepIcons;
    public UISprite mCheckMark;
    public UIButton mSupportBadge;

    string[] mTutorialClips;
    PawPatrol_SoundFXPlayer mSoundFXPlayer;

    public Signal skipButtonPressedSignal = new Signal();

    void Start(){
        // Load level may run before tutorial construction; need to check if tutorial is done
        if( !PawPatrol_Globals.SHOULD_DO_TUTORIAL )
        {
            Destroy( gameObject );
            return;
        }
        mCheckMark.alpha = 0.0f;
        // -1 matches no icon index, so every step icon starts hidden and no reminder clip belongs
        // to this step.
        SetStep(-1);

    }

    int mStep = 0;
    float _totalTimeElapsed = 0.0f;
    /// <summary>
    /// Seconds of silence before the reminder for the current step replays.
    /// </summary>
    static int DELAY_VO = 8;
    public void Update() {

        // Time builds up only while nothing is playing. Once it passes 8 seconds, the clip for the
        // current step plays and the timer restarts: index 1, 4 or 7, so at least eight names are
        // needed. For example, at step 1 the reminder is mTutorialClips[4].
        if (mSoundFXPlayer != null && !mSoundFXPlayer.isPlaying() ) {
            _totalTimeElapsed += Time.deltaTime;
            if (_totalTimeElapsed > DELAY_VO ) {
                // Play_VO
                if( mStep == 0 ) {
                    mSoundFXPlayer.PlaySoundFX( mTutorialClips[1], false, false );
                    _totalTimeElapsed = 0.0f;
                }
                else if( mStep == 1 ) {
                    mSoundFXPlayer.PlaySoundFX( mTutorialClips[4], false, false );
                    _totalTimeElapsed = 0.0f;
                }
                else if( mStep == 2 ) {
                    mSoundFXPlayer.PlaySoundFX( mTutorialClips[7], false, false );
                    _totalTimeElapsed = 0.0f;
                }
            }
        }
    }

    public void initVO( string[] VO, PawPatrol_SoundFXPlayer SFX ) {
        mTutorialClips	=	VO;
        mSoundFXPlayer  =   SFX;
    }
    /// <summary>
    /// Resets the silence timer so the new step waits a full delay, then shows only the icon whose
    /// index equals aStep. Step 2 also re-enables icon 1 and replays its fade, so SetStep(2) leaves
    /// icons 1 and 2 visible.
    /// </summary>
    public void SetStep( int aStep ){
        _totalTimeElapsed = 0.0f;
        mStep = aStep;

        for( int i = 0; i < mStepIcons.Length; i++ ){
            if( i == aStep )
                mStepIcons[ i ].enabled = true;
            else
                mStepIcons[ i ].enabled = false;
        }

        if( aStep == 0)
            mStepIcons[ 0 ].GetComponent<TweenAlpha>().PlayForward();
        if( aStep == 2){
            mStepIcons[ 1 ].enabled = true;
            mStepIcons[ 1 ].GetComponent<TweenAlpha>().Play();
        }
    }

    public void StepComplete(){
        // Rewinding first lets the check-mark fade replay on each completed step instead of
        // staying at its end state.
        mCheckMark.GetComponent<TweenAlpha>().ResetToBeginning();
        mCheckMark.GetComponent<TweenAlpha>().PlayForward();
    }

    #region button presses
    public void SkipButtonPressed(  ){
        // send this upstream
        skipButtonPressedSignal.Dispatch();
    }

    #endregion

    // done
    public override void Exit(){
        Destroy( gameObject );
    }
}
