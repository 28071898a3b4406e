using UnityEngine;
using System.Collections;

/// <summary>
/// First-run tutorial. Ryder's pup pad slides in and the tutorial HUD asks in turn for a jump, a
/// double jump and a tap on the support badge. Finishing or skipping clears the tutorial flag,
/// removes the tutorial HUD, hides the pad and starts the countdown.
/// </summary>
public class GameplayState_Tutorial : GameplayState {

	#region Members
	/// <summary>
	/// Voice keys the level loads, three per step: instruction, reminder, praise. The tutorial HUD
	/// replays indexes 1, 4 and 7 after 8 quiet seconds.
	/// </summary>
	static readonly string[] TUTORIAL_VO = {
		"start", "level_reminder", "positive",
		"magnet", "level_reminder", "positive",
		"support_pup_warning", "support_pup_reminder", "support_pup_triggered" };

	private PawPatrol_HudTutorial mHudTutorial;
	private int mStep;
	private bool mFinished;
	#endregion

	#region Methods
	public override void Constructor(Hashtable aObject){
		base.Constructor(aObject);
		mHudTutorial = aObject["hud_tutorial"] as PawPatrol_HudTutorial;
	}

	/// <summary>
	/// The steps start once the pad is on screen, so the first line already comes from Ryder.
	/// </summary>
	public override void Enter(){
		base.Enter();
		mStep = -1;
		mFinished = false;
		mHudTutorial.initVO(TUTORIAL_VO, mSoundFX);
		mHudTutorial.mSkipButton.onClick.Add(new EventDelegate(mHudTutorial.SkipButtonPressed));
		mHudTutorial.mSupportBadge.onClick.Add(new EventDelegate(SupportBadgePressed));
		mHudTutorial.mSupportBadge.gameObject.SetActive(false);
		mHudTutorial.skipButtonPressedSignal.AddListener(SkipPressed);
		mPupPad.showAniCompleteSignal.AddOnce(PupPadShown);
		mPupPad.Show();
	}

	/// <summary>
	/// Taps reach the level as jumps; the pup jumps in place since no walk force applies here.
	/// </summary>
	public override void Execute(int aStep){
		base.Execute(aStep);
		mLevel.Execute(aStep);
	}

	private void PupPadShown(){
		if(mFinished) return;
		SetTutorialStep(0);
	}

	private void SetTutorialStep(int aStep){
		mStep = aStep;
		mHudTutorial.SetStep(aStep);
		mHudTutorial.mSupportBadge.gameObject.SetActive(aStep == 2);
		mSoundFX.PlaySoundFX(TUTORIAL_VO[aStep * 3], true);
	}

	/// <summary>
	/// Marks the step done and praises it; the next instruction queues behind the praise.
	/// </summary>
	private void CompleteStep(int aStep){
		if(mStep != aStep || mFinished) return;
		mHudTutorial.StepComplete();
		mSoundFX.PlaySoundFX(TUTORIAL_VO[aStep * 3 + 2], false, true);
		if(aStep < 2)
			SetTutorialStep(aStep + 1);
		else
			Finish();
	}

	public void PupDidJump(){
		CompleteStep(0);
	}

	public void PupDidDoubleJump(){
		CompleteStep(1);
	}

	private void SupportBadgePressed(){
		CompleteStep(2);
	}

	private void SkipPressed(){
		if(mFinished) return;
		Omniture.LogTutorialSkip();
		Finish();
	}

	private void Finish(){
		mFinished = true;
		PawPatrol_Globals.SHOULD_DO_TUTORIAL = false;
		mHudTutorial.skipButtonPressedSignal.RemoveListener(SkipPressed);
		mHudTutorial.Exit();
		mPupPad.hideAniCompleteSignal.AddOnce(PupPadHidden);
		mPupPad.Hide();
	}

	private void PupPadHidden(){
		mGameplayController.EnterCountdownState();
	}
	#endregion
}
