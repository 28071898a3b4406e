/*
 * Holds the in-game HUD widgets and offers setters to update the labels, swap the pause and play
 * icons, show or hide the support button and switch the HUD camera on or off; Execute does nothing
 * per step.
 */
using UnityEngine;

public class PawPatrol_Hud : UpdateableBehaviour {

    // Pointer towards level
    public Level mLevel;

    // Public buttons
    public UIButton mPausePlayButton;
    public UIButton mSupportButton;
    public PawPatrol_SupportButton mSupportButtonScript;
    public UILabel mBonesCollectedLabel;
    public UILabel mGameTimer;

    // Tweens
    public TweenAlpha mSupportButtonTween;
    public Camera mCamera;

    public UISprite mPlayIcon;
    public UISprite mPauseIcon;

    /// <summary>
    /// Starting with exactly one icon on matters, because TogglePausePlayButton flips both and so
    /// keeps them opposite only if they start opposite.
    /// </summary>
    void Start(){

        // initialize the pause button sprites
        mPlayIcon.enabled = false;
        mPauseIcon.enabled = true;
    }

    #region public method
    public override void Execute(int aStep)
    {
    }

    public void TogglePausePlayButton( ){
        mPlayIcon.enabled = !mPlayIcon.enabled;
        mPauseIcon.enabled = !mPauseIcon.enabled;
    }

    public void SetBonesCollectedText( string aBonesCollectedText ){
        mBonesCollectedLabel.text = aBonesCollectedText;
    }

    public void SetTimerText( string aTimerText ){
        mGameTimer.text = aTimerText;
    }

    /// <summary>
    /// Goes through the PawPatrol_SupportButton script, which also refreshes the badge and runs the
    /// fade and pulse tweens, rather than setting mSupportButton directly.
    /// </summary>
    public void EnableSupportButton( ){
        mSupportButtonScript.Enable();
    }

    public void DisableSupportButton( ){
        mSupportButtonScript.Disable();
    }

    public void EnableCamera(){
        mCamera.enabled = true;
    }

    public void DisableCamera(){
        mCamera.enabled = false;
    }
    #endregion
}
