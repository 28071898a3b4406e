/*
 * Sets up a level scene and drives its gameplay state machine. OnStart finds the scene objects and
 * spawns the lead pup at StartPosition. It packs shared references into one hashtable, which is
 * handed to the level, the sound player and each state. It can shuffle the middle level segments,
 * then builds the states and enters the screen wipe. Each Enter method records a GameplayStateType
 * in _stateType before switching mStateController. Input handlers and callbacks read _stateType to
 * decide what is allowed. Pausing is a separate flag toggled by the pause and resume buttons,
 * Escape, or the app losing focus or pausing.
 */
using UnityEngine;
using System.Collections;

public class PawPatrol_GameplayController : Controller {

	/// <summary>
	/// As the first member, BuildingLevel is the default for _stateType unless the inspector sets
	/// another. The pause toggle ignores presses while in it.
	/// </summary>
	public enum GameplayStateType {
		BuildingLevel,
		Tutorial,
		Countdown,
		Playing,
		/// <summary>
		/// Shared by the waiting-for-support-pup and watching-animation states, so the type alone
		/// cannot tell them apart.
		/// </summary>
		WaitingForInteraction,
		Paused,
		AnimatingSupportPup,
		LevelComplete,
    	ScreenWipe,
		Slipping,
	}
	
	public float groundTargetZDepth ;
	public float buildingsTargetZDepth ;
	public float cliffsTargetZDepth ;
	public float waterTargetZDepth ;

	/// <summary>
	/// When true, OnStart calls RandomizeLevel after the level is built.
	/// </summary>
	public bool					mShuffleLevel;
	public Level 				mLevel;
	public PawPatrol_Impasse 	mActiveImpasse;
	/// <summary>
	/// Tracks the pause toggle only. Toggling it does not change _stateType, which EnterPausedState
	/// sets on its own.
	/// </summary>
	public bool					mGameplayPaused;
	
	protected GameplayState_UpdateGameplay 	mGameplayState;
	protected GameplayState_PausedGameplay 	mPausedState;
	protected GameplayState_Countdown 		mCountdownState;
	protected GameplayState_SupportPup 		mSupportPupState;
	protected GameplayState_ScreenWipeIn 	mScreenWipeInState;
	protected GameplayState_WaitingForSupportPup 	mWaitingForSupportPupState;
	protected GameplayState_AnimatingSupportPup 	mAnimatingSupportPup;
	protected GameplayState_LevelComplete 	mLevelCompleteState;
	protected GameplayState_Tutorial				mTutorialState;
	protected GameplayState_WatchingAnimation 		mWatchingAnimationState;
	protected GameplayState_SlippingOnIce			mSlippingState;
	
	protected LeadPup 			mLeadPup;
	protected GameObject		mRoot;
	public PawPatrol_Hud 		mHud;
	protected PawPatrol_HudTutorial mHudTutorial;
	protected PawPatrol_PupPad 	mPupPad;
	protected PawPatrol_HudPauseContainer mHudPauseContainer;
	protected PawPatrolCamera 	mCamera;
	protected PawPatrol_Music 	mMusic;
	protected PawPatrol_SoundFXPlayer mSoundFX;
	protected PawPatrol_Transition mTransition;
	
	protected Hashtable mStandardConstructor;
	
	public GameplayStateType _stateType ;	
	
	protected override void OnStart () {	
		base.OnStart();
		
		Application.targetFrameRate = 60;
		
		mLevel.BuildLeadPup();
		
		// GameObject.Find returns null when no object has that name, so a scene missing any object
		// looked up here fails with a NullReferenceException.
		GameObject lStartPosition = GameObject.Find("StartPosition");
		
		mLeadPup = ((GameObject)Instantiate(mLevel.GetLeadPupPrefab(), lStartPosition.transform.position, lStartPosition.transform.rotation)).GetComponent<LeadPup>();
		mRoot = GameObject.Find("Root");
		mTransition = GameObject.Find("Transition").GetComponent<PawPatrol_Transition>();
		mHud = GameObject.Find("Hud").GetComponent<PawPatrol_Hud>() ;
		mPupPad = GameObject.Find("PupPad").GetComponent<PawPatrol_PupPad>() ;
		mHudTutorial = GameObject.Find("HudTutorial").GetComponent<PawPatrol_HudTutorial>();
		mHudPauseContainer = GameObject.Find("HudPauseContainer").GetComponent<PawPatrol_HudPauseContainer>();
		mCamera = mRoot.GetComponentInChildren<PawPatrolCamera>();
		mMusic = mRoot.GetComponentInChildren<PawPatrol_Music>();
		mSoundFX = mRoot.GetComponentInChildren<PawPatrol_SoundFXPlayer>();
		
		// Keys must match the ones GameplayState.Constructor reads. Hashtable.Add throws on a
		// duplicate key.
		mStandardConstructor = new Hashtable();
		
		mStandardConstructor.Add("camera", mCamera);
		mStandardConstructor.Add("background_music", mMusic);
		mStandardConstructor.Add("soundFX", mSoundFX);
		mStandardConstructor.Add("leadPup", mLeadPup);
		mStandardConstructor.Add("level", mLevel);
		mStandardConstructor.Add("root", mRoot);
		mStandardConstructor.Add("hud", mHud);
		mStandardConstructor.Add("puppad", mPupPad);
		mStandardConstructor.Add("hud_pauseContainer", mHudPauseContainer);
		mStandardConstructor.Add("hud_tutorial", mHudTutorial);
		mStandardConstructor.Add("gameplay_controller", this);
		mStandardConstructor.Add("transition", mTransition);
		
	
		SetupHud();
		
		mLevel.Constructor(mStandardConstructor);
		mLevel.Enter();
		mLevel.Build();
		
		// The dust trail is spawned at the start position turned -90 degrees about Y. The wipe
		// state pauses it and leaving the countdown plays it.
		mLeadPup.mDustParticle = ((GameObject)Instantiate(mLevel.GetDustTrailPrefab(), lStartPosition.transform.position, Quaternion.Euler(0f, -90f, 0f))).GetComponent<ParticleSystem>() ;
		
		SetCameraTarget(mLeadPup.gameObject.transform);
		
		mSoundFX.Constructor(mStandardConstructor);
		
		mLevel.LoadSoundFXClips();
		
		if(mShuffleLevel)
			RandomizeLevel();
		
		mGameplayPaused = false;
		
		
		/* Cleanup achievement list */
		PawPatrol_User.GetCurrentUser().ClearNewAchievements();
		
		StartLevel();
		
		
	}
	
	
	/// <summary>
	/// Lays the segments under Root end to end. Only segments for every pup or for the selected pup
	/// are used. The start segment fixes where the chain begins, and the middle segments are
	/// shuffled and placed one after another.
	/// </summary>
	private void RandomizeLevel(){
		PawPatrol_LevelSegment[] segments = mRoot.GetComponentsInChildren<PawPatrol_LevelSegment>();
		
		if(segments.Length == 0)
			return;
		
		PawPatrol_LevelSegment segment = null;

		ArrayList middleSegments = new ArrayList();
		
		float newXPosition = 0;
	
		//find first and last segments
		for(int i = 0; i < segments.Length; i++){

			segment = segments[i];
			
			// Segments meant for another pup are not moved or ordered.
			if(segment.mShowForPup == PawPatrol_Globals.SelectedLeadPup.All || segment.mShowForPup == PawPatrol_Globals.SELECTED_LEAD_PUP){
				// Set First Segment
				if(segment.mIsStart){
					// The chain begins at the start segment's x plus its end marker's local x. For
					// example, a start at x 0 with an end marker at 40 gives 40.
					newXPosition = segment.transform.position.x + segment.mSegmentEnd.transform.localPosition.x;
					segment.CalculateBounds();
				}
				// Set Last Segment
				else if(segment.mIsEnd){
					segment.CalculateBounds();
				}
				else
					middleSegments.Insert(Random.Range(0, middleSegments.Count + 1), segment);
			} 
		}
		
		for(int i = 0; i < middleSegments.Count; i++) {

			segment = (PawPatrol_LevelSegment) middleSegments[i];
			segment.mOrder = i;
			// Shifts the segment so its start marker lands on newXPosition. For example, with
			// newXPosition 40 and a start marker at local x -10, the segment goes to 50. An end
			// marker at local 30 then moves newXPosition to 80.
			segment.transform.position = new Vector3(newXPosition - segment.mSegmentStart.transform.localPosition.x, segment.transform.position.y, segment.transform.position.z);
			
			if(!segment.mIsEnd)
				newXPosition = segment.transform.position.x + segment.mSegmentEnd.transform.localPosition.x;
			
			segment.CalculateBounds();
		}
	}
	
	private void SetupHud(){
		// The HUD pause button and the pause panel's resume button share one toggle.
		mHud.mPausePlayButton.onClick.Add(new EventDelegate(PausePlayButtonClick));
		mHudPauseContainer.resumeButton.onClick.Add(new EventDelegate(PausePlayButtonClick));
		mHud.mSupportButton.onClick.Add(new EventDelegate(SupportButtonClick));
		mHud.DisableSupportButton() ;
		mHud.mSupportButtonScript.UpdateBadge();
	}
	
	
	public void SupportButtonClick () {
	
		// Ignored while paused, and in the tutorial. Otherwise it starts the support-pup animation
		// and disables the button so it cannot fire twice.
		if(mGameplayPaused) return ;
		
		if ( GetGameplayStateType() != GameplayStateType.Tutorial ) {
			EnterAnimateSupportPupState();
			mHud.DisableSupportButton() ;
		}
	}
	
	private void PausePlayButtonClick(){
		// Ignored during level completion, level building and the screen wipe.
		if( GetGameplayStateType() == GameplayStateType.LevelComplete 
			|| GetGameplayStateType() == GameplayStateType.BuildingLevel 
			|| GetGameplayStateType() == GameplayStateType.ScreenWipe ) return ;
		
		mGameplayPaused = !mGameplayPaused;
		
		Time.timeScale = mGameplayPaused ? 0 : 1;
		
		if(mGameplayPaused){
			// During the tutorial, the pup pad is hidden while paused and shown again on resume.
			if(GetGameplayStateType() == GameplayStateType.Tutorial) mPupPad.gameObject.SetActive(false) ;
			mSoundFX.Pause();
			mMusic.Pause();
			mHudPauseContainer.Show();
			
		}
		else{
			if(GetGameplayStateType() == GameplayStateType.Tutorial) mPupPad.gameObject.SetActive(true) ;
			mSoundFX.Resume();
			mMusic.Resume();
			mHudPauseContainer.Hide();
		}
	}
	
	public void PlayMegaTreatSound(){
		mSoundFX.PlaySoundFX("mega", true);
	}
	
	
	public	void PlayPositiveSound(){
		// Random.Range(1, 100) returns 1 to 99, and only 1 to 9 pass, so the sound plays on about
		// 9 of every 99 calls.
		if(Random.Range(1, 100) < 10)
			mSoundFX.PlaySoundFX("positive");
	}
	
	public void PlayWarningSound(){
		mSoundFX.PlaySoundFX("warning");
	}
	
	/// <summary>
	/// Each state is created as a ScriptableObject and given the shared table before any of them
	/// can be entered. The wipe state comes first.
	/// </summary>
	protected virtual void StartLevel () { 
		
		
		mGameplayState = ScriptableObject.CreateInstance<GameplayState_UpdateGameplay>();
		mGameplayState.Constructor(mStandardConstructor);
		
		mPausedState = ScriptableObject.CreateInstance<GameplayState_PausedGameplay>();
		mPausedState.Constructor(mStandardConstructor);
		
		mCountdownState = ScriptableObject.CreateInstance<GameplayState_Countdown>();
		mCountdownState.Constructor(mStandardConstructor);
	
		mScreenWipeInState = ScriptableObject.CreateInstance<GameplayState_ScreenWipeIn>();
		mScreenWipeInState.Constructor(mStandardConstructor);
		
		mSupportPupState = ScriptableObject.CreateInstance<GameplayState_SupportPup>();
		mSupportPupState.Constructor(mStandardConstructor);
		
		mWaitingForSupportPupState = ScriptableObject.CreateInstance<GameplayState_WaitingForSupportPup>();
		mWaitingForSupportPupState.Constructor(mStandardConstructor);
		
		mLevelCompleteState = ScriptableObject.CreateInstance<GameplayState_LevelComplete>();
		mLevelCompleteState.Constructor(mStandardConstructor);
		
		mAnimatingSupportPup = ScriptableObject.CreateInstance<GameplayState_AnimatingSupportPup>();
		mAnimatingSupportPup.Constructor(mStandardConstructor);
		
		mTutorialState = ScriptableObject.CreateInstance<GameplayState_Tutorial>();
		mTutorialState.Constructor(mStandardConstructor);
		
		mWatchingAnimationState = ScriptableObject.CreateInstance<GameplayState_WatchingAnimation>();
		mWatchingAnimationState.Constructor(mStandardConstructor);
		
		mSlippingState = ScriptableObject.CreateInstance<GameplayState_SlippingOnIce>();
		mSlippingState.Constructor(mStandardConstructor);
		
		EnterWipeState();
	}
	
	private void Gameplay_OnPlayerDie () {
	
	}
	
	public void Gameplay_OnFinish() {
		// The music switches to the completion clip before the completion state starts.
		mMusic.SetBackgroundMusicClip(mLevel.mLevelCompleteMusic);
		EnterLevelCompleteState();
	}


	public void EnterWaitingForSupportPupState () {
		// Upward velocity is cut first so the pup does not keep rising while play waits.
		StopLeadPupJump();
		_stateType = GameplayStateType.WaitingForInteraction ;
		mStateController.ChangeState(mWaitingForSupportPupState);
	}
	
	public void EnterAnimateSupportPupState () {
		_stateType = GameplayStateType.AnimatingSupportPup ;
		mStateController.ChangeState(mAnimatingSupportPup);
	}
	
	public void EnterCountdownState(){
		_stateType = GameplayStateType.Countdown ;
		mStateController.ChangeState(mCountdownState);
	}
	
	public void EnterSlippingState(){
		_stateType = GameplayStateType.Slipping ;
		mStateController.ChangeState(mSlippingState);
	}
	public void EnterWatchingAnimationState(int aFrames){
		// Skipped after level completion so a late animation request cannot pull play out of the
		// completion sequence. The frame count is stored before the change.
		if(_stateType != GameplayStateType.LevelComplete){
			StopLeadPupJump();
			_stateType = GameplayStateType.WaitingForInteraction ;
			mWatchingAnimationState.mWaitFrames = aFrames;
			mStateController.ChangeState(mWatchingAnimationState);
		}
	}
	
	public void EnterWipeState(){
		_stateType = GameplayStateType.ScreenWipe ;
		mStateController.ChangeState(mScreenWipeInState);
	}
	
	public void EnterTutorialState(){
		// With the tutorial off, play goes straight to the countdown.
		if(PawPatrol_Globals.SHOULD_DO_TUTORIAL){
			_stateType = GameplayStateType.Tutorial ;
			mStateController.ChangeState(mTutorialState);
		}else{
			EnterCountdownState();
		}
	}
	
	public void StopLeadPupJump(){
		// Only upward motion is cleared: a velocity of (5, 3, 0) becomes (5, 0, 0), while (5, -2,
		// 0) is left falling.
		if(mLeadPup.rigidbody.velocity.y > 0)
			mLeadPup.rigidbody.velocity = new Vector3(mLeadPup.rigidbody.velocity.x, 0, mLeadPup.rigidbody.velocity.z);
	}
	
	public void EnterGameplayState () {
		// Once the level is complete, requests to resume play are ignored, and the pup keeps its
		// last command.
		if(_stateType != GameplayStateType.LevelComplete){
			_stateType = GameplayStateType.Playing ;
			mStateController.ChangeState(mGameplayState);
			mLeadPup.Command("walk");
		}
	}
	public void EnterPausedState () {
		if(_stateType != GameplayStateType.LevelComplete){
			_stateType = GameplayStateType.Paused ;
			mStateController.ChangeState(mPausedState);
		}
	}

	public void EnterLevelCompleteState () {
		// Unguarded, so it replaces whatever state is current.
		_stateType = GameplayStateType.LevelComplete ;
		mStateController.ChangeState(mLevelCompleteState);
	}
	
	/*
	 * SUPPORT PUP CALLBACKS
	 */
	public void PupHitObstacle () {
	
	}

	public GameplayStateType GetGameplayStateType () {
		return _stateType ;
	}
	
	public void SupportPupMissed () {
		// A missed support pup stops the pup's rise and puts play into the waiting state.
		EnterWaitingForSupportPupState() ;
	}

	 
	public void SupportPupNotify () {
		// The support button is switched on only here, when an impasse notifies the controller.
		mHud.EnableSupportButton();
	}
	
	public void SupportPupPassed () {
	}
	
	public void TutorialJump() {
		mTutorialState.PupDidJump();
	}
	
	public void TutorialDoubleJump() {
		mTutorialState.PupDidDoubleJump();
	}
	
	public void SetCameraTarget(Transform aTracking) {
		mCamera.SetTrackingTarget(aTracking);
	}
	
	/* Called when the jump button is tapped. */
	public void JumpTouch() {
		
		// Jumps count only while unpaused and in the playing or tutorial state.
		if(mGameplayPaused) return ;
		
		if(GetGameplayStateType() == GameplayStateType.Playing || GetGameplayStateType() == GameplayStateType.Tutorial) {
			mLevel.OnJump();
		}
	}

	
	public bool BackgroundMusicIsPlaying(){
		return mMusic.mBackgroundMusicSource.isPlaying;
	}
	
	
	/// <summary>
	/// The argument is true when the app is being paused. The code runs the toggle only then, and
	/// only if play isn't already paused.
	/// </summary>
	void OnApplicationPause(bool aPaused) {
		if (aPaused) {
			if (!mGameplayPaused) {
				PausePlayButtonClick();
			}
		}
 	}
	
	void OnApplicationFocus(bool focusStatus)
	{
		// Losing focus pauses play. Regaining focus leaves it paused until the player resumes.
		if(!mGameplayPaused && !focusStatus){
			PausePlayButtonClick();
		}
	}
	
	void Update () {
		// Escape, which Unity also reports for the Android back button, toggles pause both ways
		// under the same state checks.
		if(Input.GetKeyDown(KeyCode.Escape)){
            PausePlayButtonClick();
        }
	}
 	 
}
