/*
 * Runs the level-select screen. A scroll view of level buttons picks the level through its
 * centering callback, and each level has a pair of animated pups that run in and out. Choosing a
 * lead pup plays its selection animation, then wipes to a mission setup scene. Start wires the
 * buttons and callbacks, parks every pup offscreen and starts a scripted swipe tutorial; pups stay
 * put until that tutorial ends or is skipped, because AnimatePups returns early while
 * mTutorialPlaying is set. FixedUpdate counts ticks in mAnimationState to advance the run-in,
 * run-out and selected phases. A purchase flow gates the Downtown level through store signals, an
 * IAP details screen, a parental lock and a restore window.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MissionSelectScreen : MonoBehaviour 
{
	/// <summary>
	/// Phases of the pup pair's animation. FixedUpdate only advances RunningIn, RunningOut and
	/// Selected. Idle and IdleOffscreen wait for a call from outside, and IdleOffscreen is set only
	/// by Start.
	/// </summary>
	private enum AnimatingState
	{
		Idle = 0,
		RunningIn,
		RunningOut,
		IdleOffscreen,
		Selected
	}
	
	
	/// <summary>
	/// Fixed-update ticks since the last ChangeAnimatingState, which resets it to 0; each phase
	/// compares it with its own threshold.
	/// </summary>
	private int mAnimationStateCount;
	private AnimatingState mAnimationState;
	public AudioSource source, bgMusicSource;
	public UISprite mSkipBt;
	AudioClip[] mTutorialClips;
	public TutorialHand mHandCursor;
	public GameObject mHandPupCursor;
	public GameObject mTutorialArrows;
	public AwardsPanel awardsPanel;
	
	public UIButton 		pierButton;
	public UIButton 		trainButton;
	public UIButton 		mountainButton;
	public UIButton      downtownButton;
	public UIScrollView scrollView;
	
	public UIWidget tutorialInteractionGuard;
	
	public PawPatrol_Transition 						mScreenTransition;
	
	public LeadPupSelect_Pup 						leftPupSelector;
	public LeadPupSelect_Pup						rightPupSelector;
	
	/// <summary>
	/// Each Animation is expected to hold the clips Select_Enter, Select_Exit, Select_Idle,
	/// Select_OffscreenIdle and Select_Selected played below.
	/// </summary>
	public Animation pupChase, pupEverest, pupMarshall, pupRubble, pupSkye, pupZuma, pupRocky;
	
	private int currentSound;
	
	private bool isLevelSelected;
	
	/// <summary>
	/// Tick count the Selected phase waits for before the screen wipes out; PupSelected sets it per
	/// pup.
	/// </summary>
	private int mCurrentAniNumFrames;

	UICenterOnChild     mCenterOnChildScript;
	
	/// <summary>
	/// Pair currently shown for the level. AnimateOutComplete sets both to null, and PupSelected
	/// ignores taps while either is null.
	/// </summary>
	private Animation activePup1, activePup2;
	
	/// <summary>
	/// Set by UpdateActivePups whenever the selector indices are rewritten and cleared when a
	/// run-in starts. If it is still set when the run-in finishes, the level changed mid-run and
	/// the pair must run back out.
	/// </summary>
	private bool mPupsChanged;
	
	// Tutorial
	bool mTutorialPlaying;
	Vector3 mHandCursorStartPos, mHandCursorPupPos;
	
	/// <summary>
	/// Seconds of silence gathered for the idle voice prompt; VODELAY is the threshold in seconds.
	/// </summary>
	private float totalTimeElapsed;
	private float VODELAY = 10.0f;
	
	/// <summary>
	/// True while the details popup or the parental lock is visible; it pauses the idle voice and
	/// changes what Escape does.
	/// </summary>
	private bool mInIAPFlow
	{
		get
		{
			return iapDetailsScreen.gameObject.activeSelf || parentalLockScreen.gameObject.activeSelf;
		}
	}
	
	UILabel mSkipLabel;
	AudioClip[] mAudioClips;
	
	public PawPatrol_SoundFXPlayer  mSoundFXPlayer;
	
	public UIButton                 btnIAPLock;
	public ParentalLockScreen       parentalLockScreen;
	public IAPDetailsScreen         iapDetailsScreen;
	
	public UIButton                 btnRestorePurchases;
	public GameObject               iapProcessingScreen;
	public UILabel                  txtProcessing;
	
	/// <summary>
	/// Color converts implicitly from Vector4. The grey tint marks a locked Downtown button and the
	/// white tint restores it.
	/// </summary>
	Color downtownGreyscale = new Vector4 (0.35f, 0.35f, 0.35f, 1);
	Color downtownNormal = new Vector4 (1f, 1f, 1f, 1);
	
	StoreKitHandler                 storeKitHandler;
	
	/// <summary>
	/// Setup order matters. The sound player is initialised before clips are registered, and the
	/// transition listener is added before TransitionIn so the wipe-in completion reaches
	/// ScreenWipeComplete.
	/// </summary>
	private void Start ()
	{
		mSoundFXPlayer.init();
		
		LoadSounds();
		
		storeKitHandler = this.gameObject.GetComponent<StoreKitHandler>();
		
		// Takes the first UICenterOnChild under the scroll view; indexing an empty result array
		// throws.
		mCenterOnChildScript = scrollView.GetComponentsInChildren<UICenterOnChild>()[0];
		bgMusicSource.volume *= PawPatrol_Settings.BackgroundMusicVolume;
		
		
		mScreenTransition.signalTransitionComplete.AddListener(ScreenWipeComplete);
		mScreenTransition.TransitionIn();
		
		mSkipBt.enabled = false;
		// The SKIP label is a child of the skip button; Update keeps its enabled flag matched to
		// the button.
		mSkipLabel = mSkipBt.gameObject.transform.FindChild("SKIP").GetComponent<UILabel>();
		mSkipLabel.enabled = false;
		
		mTutorialArrows.SetActive(false);
		mTutorialArrows.GetComponent<UISprite>().alpha = 0.7f;
		
		trainButton.onClick.Add(new EventDelegate(TrainbuttonClicked));
		mountainButton.onClick.Add(new EventDelegate(MountainbuttonClicked));
		downtownButton.onClick.Add(new EventDelegate(DowntownbuttonClicked));
		pierButton.onClick.Add(new EventDelegate(PierbuttonClicked));
		
		// Without the Downtown purchase, the Everest pup and the Downtown button are removed and
		// the grid is laid out again.
		if(!PawPatrol_Globals.ENABLE_EVEREST_IAP)
		{
			Debug.Log ("International Build");
			pupEverest.gameObject.SetActive(false);
			NGUITools.Destroy(downtownButton.gameObject);
			// Resetting the scroll, repositioning the grid, refreshing the panel and re-sorting
			// the wrap content closes the gap the destroyed button leaves.
			scrollView.ResetPosition();
			UIGrid uiGrid = scrollView.GetComponentInChildren<UIGrid>();
			uiGrid.Reposition();
			uiGrid.transform.parent.GetComponent<UIPanel>().Refresh();
			uiGrid.gameObject.GetComponent<UIWrapContent>().SortBasedOnScrollMovement();
		}
		else
		{
			SetupIAPScreenState();
		}
		
		iapProcessingScreen.SetActive(false);
		btnRestorePurchases.gameObject.SetActive(false);
		iapDetailsScreen.Hide();
		parentalLockScreen.gameObject.SetActive(false);
		
		// Default level before any swipe: Downtown when the purchase feature is on, otherwise
		// Dock. TutorialComplete uses the same choice.
		if (!PawPatrol_Globals.ENABLE_EVEREST_IAP)
		{
			PawPatrol_Globals.SELECTED_LEVEL = PawPatrol_Globals.SelectedLevel.Dock;
		}
		else
		{
			PawPatrol_Globals.SELECTED_LEVEL = PawPatrol_Globals.SelectedLevel.Downtown;
		}
		// Every pup starts in its offscreen idle clip, and the pup selectors stay hidden until a
		// run-in finishes.
		mAnimationState = AnimatingState.IdleOffscreen;
		leftPupSelector.gameObject.SetActive(false);
		rightPupSelector.gameObject.SetActive(false);
		// Chase, Rocky and Everest play their enter clip at this faster speed; the other pups play
		// at normal speed.
		pupChase["Select_Enter"].speed = 1.1428572f;
		pupRocky["Select_Enter"].speed = 1.1428572f;
		pupEverest["Select_Enter"].speed = 1.1428572f;
		
		pupMarshall["Select_Enter"].speed = 1.0f;
		pupSkye["Select_Enter"].speed = 1.0f;
		pupZuma["Select_Enter"].speed = 1.0f;
		pupRubble["Select_Enter"].speed = 1.0f;
		
		pupChase.Play("Select_OffscreenIdle");
		pupMarshall.Play("Select_OffscreenIdle");
		pupRubble.Play("Select_OffscreenIdle");
		pupSkye.Play("Select_OffscreenIdle");
		pupZuma.Play("Select_OffscreenIdle");
		pupRocky.Play("Select_OffscreenIdle");
		pupEverest.Play("Select_OffscreenIdle");
		
		// The scroll view calls this when centering settles on a child; swiping chooses the level
		// this way.
		mCenterOnChildScript.centerOnCallback = centerOnCallback;
		
		isLevelSelected = false;
		
		trainButton.enabled = true;
		mountainButton.enabled = true;
		downtownButton.enabled = true;
		pierButton.enabled = true;
		scrollView.enabled = true;
		
		// Started by name so SkipTutorial can stop it by name, because Unity's string
		// StopCoroutine only stops coroutines started with a string.
		StartCoroutine("PlaySwipeTutorial", 1.0f);
	}
	
	/// <summary>
	/// Registers each voice clip under a key with a localizable path and a volume of 0.5;
	/// PlaySoundFX calls elsewhere look the clips up by these keys.
	/// </summary>
	private void LoadSounds()
	{
		mSoundFXPlayer.LoadAudioClipLocalizable("MISSIONSELECT_SWIPETHROUGH", "/Ryder/ryder_missionselect_swipethrough", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("MISSIONSELECT_BAY", "/Ryder/ryder_missionselect_bay", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("MISSIONSELECT_DOWNTOWN", "/Downtown/ryder_missionselect_downtown", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("MISSIONSELECT_JAKES", "/Ryder/ryder_missionselect_jakes", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("MISSIONSELECT_TRAIN", "/Ryder/ryder_missionselect_train", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("MISSIONSELECT_JAKESTUCK", "/Ryder/ryder_missionselect_jakestuck", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("MISSIONSELECT_RUBBLESKYE", "/Ryder/ryder_missionselect_rubbleskye", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("MISSIONSELECT_TURBOT", "/Ryder/ryder_missionselect_turbot", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("MISSIONSELECT_ROCKYZUMA", "/Ryder/ryder_missionselect_rockyzuma", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("MISSIONSELECT_TRAINSTUCK", "/Ryder/ryder_missionselect_trainstuck", 0.5f);
		
		mSoundFXPlayer.LoadAudioClipLocalizable("SKYE_LEADPUP_SELECT", "/Skye/skye_leadpup_choose_skye", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("RUBBLE_LEADPUP_SELECT", "/Rubble/rubble_leadpup_choose_rubble", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("ZUMA_LEADPUP_SELECT", "/Zuma/zuma_leadpup_choose_zuma", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("ROCKY_LEADPUP_SELECT", "/Rocky/rocky_leadpup_choose_rocky", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("MARSHALL_LEADPUP_SELECT", "/Marshall/marshall_leadpup_choose_marshall", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("CHASE_LEADPUP_SELECT", "/Chase/chase_leadpup_choose_chase", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("EVEREST_LEADPUP_SELECT", "/Downtown/everest_leadpup_choose_everest", 0.5f);
		
		mSoundFXPlayer.LoadAudioClipLocalizable("RYDER_LEADPUP_CHOOSE", "/Ryder/ryder_leadpup_choose", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("RYDER_LEADPUP_SELECTED", "/Ryder/ryder_leadpup_selected", 0.5f);
		
		mSoundFXPlayer.LoadAudioClipLocalizable("RYDER_MISSIONSELECT_LEADPUP", "/Ryder/ryder_missionselect_leadpup", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("RYDER_SETUP_SKIP", "/Ryder/ryder_setup_skip", 0.5f);
		
		mSoundFXPlayer.LoadAudioClipLocalizable("RYDER_AWARDS_VIEW", "/Ryder/ryder_missionselect_viewawards", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("RYDER_IAP_MESSAGE", "/Ryder/ryder_iapmessage", 0.5f);
	}
	
	/// <summary>
	/// The skip label follows the button each frame so the tutorial code only has to toggle the
	/// button.
	/// </summary>
	private void Update ()
	{
		mSkipLabel.enabled = mSkipBt.enabled;
		
		if (!mTutorialPlaying)
		{
			// after a while without interaction, replay the pick a leader voice over
			if (!mInIAPFlow && (false == mSoundFXPlayer.isPlaying())) 
			{
			
				// Time only builds up while no tutorial, no IAP popup and no sound are active. It
				// is never cleared when a sound plays, only after the prompt fires, so silent gaps
				// add up. Example: three 4-second gaps reach 12 s, which is past the 10 s VODELAY,
				// and the prompt plays.
				totalTimeElapsed += Time.deltaTime; 
				
				if(totalTimeElapsed > VODELAY)
				{
					totalTimeElapsed = 0f;
					mSoundFXPlayer.PlaySoundFX("RYDER_MISSIONSELECT_LEADPUP", false, false);
				}
			}
		}
		
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Debug.Log ("***ESCAPE PRESSED*** : mInIAPFlow:" + mInIAPFlow + " , iapProcessingScreen.activeInHierarchy:" + iapProcessingScreen.activeSelf + " , ");		// ignore escape while in the IAP flow or on the processing screen
			// Outside the IAP flow and with no processing window, Escape goes back to the profile
			// screen. With the details popup open it only closes that popup. With the parental
			// lock alone, or with the processing window up, it does nothing.
			if (!mInIAPFlow && (iapProcessingScreen.activeInHierarchy == false))
			{
				PawPatrol_Globals.SwitchLevel("ProfileSelectScreen");
			} 
			else if ( mInIAPFlow && (iapProcessingScreen.activeSelf == false) && iapDetailsScreen.gameObject.activeSelf ) // the IAP details popup is open, close it
			{
				iapDetailsScreen.Hide();
			}
		}
	}
	
	/// <summary>
	/// When the tutorial flag is off, this only waits the delay and completes. Otherwise it sets
	/// the tutorial flag, which blocks the idle voice and pup animation, and softens the centering
	/// spring to 3 so the scripted swipes are visible. It records both hand positions before
	/// destroying the pup-hand placeholder, and turns on the skip button and input guard.
	/// </summary>
	private IEnumerator PlaySwipeTutorial(float delayTime)
	{
		if(!PawPatrol_Globals.SHOULD_DO_LOOKOUT_TUTORIAL)
		{
			yield return new WaitForSeconds(delayTime);
			TutorialComplete();
			
			yield break;
		}
		
		mTutorialPlaying = true;
		mCenterOnChildScript.springStrength = 3;
		
		mHandCursorStartPos = mHandCursor.transform.position;
		mHandCursorPupPos = mHandPupCursor.transform.position;
		Destroy(mHandPupCursor);
		
		mSkipBt.enabled = true;
		mSkipLabel.enabled = true;
		tutorialInteractionGuard.enabled = true;
		
		yield return new WaitForSeconds(delayTime);
		
		mSoundFXPlayer.PlaySoundFX("MISSIONSELECT_SWIPETHROUGH", false, true);
		
		
		mHandCursor.Show();
		yield return new WaitForSeconds(0.3f);
	    
		mTutorialArrows.SetActive(true);
		iTween.FadeFrom(this.gameObject, 0, 0.3f);
		
		yield return new WaitForSeconds(0.7f);
		
		mHandCursor.MouseDown();
		// The hand drags 1.8 units left while the scroll view centers on the mountain button. It
		// then slides back right and drags again, this time to the train button.
		mHandCursor.MoveTo(mHandCursor.gameObject.transform.position + Vector3.left * 1.8f, 0.3f, iTween.EaseType.linear);
		
		mCenterOnChildScript.CenterOn(mountainButton.transform);
		yield return new WaitForSeconds(0.2f);
		
		mHandCursor.MouseUp();
		yield return new WaitForSeconds(0.4f);
		mHandCursor.MoveTo(mHandCursor.gameObject.transform.position + Vector3.right * 1.8f, 0.3f, iTween.EaseType.linear);
		
		yield return new WaitForSeconds(0.4f);
		
		mHandCursor.MouseDown();
		mHandCursor.MoveTo(mHandCursor.gameObject.transform.position + Vector3.left * 1.8f, 0.3f, iTween.EaseType.linear);
		mCenterOnChildScript.CenterOn(trainButton.transform);
		yield return new WaitForSeconds(0.2f);
		
		mHandCursor.MouseUp();
		
		yield return new WaitForSeconds(0.8f);
		
		mHandCursor.Hide();
		mTutorialArrows.SetActive(false);
		
		// Hands off to the awards panel tutorial. AddOnce means the swipe tutorial resumes exactly
		// once, when that panel signals it is done.
		awardsPanel.tutorialCompleteSignal.AddOnce(AwardsPanelTutorialComplete);
		awardsPanel.PlayTutorial(1f);
		
	}
	
	/// <summary>
	/// Started by name so SkipTutorial can stop it with StopCoroutine.
	/// </summary>
	private void AwardsPanelTutorialComplete()
	{
		StartCoroutine("FinishSwipeTutorial");
	}
	
	/// <summary>
	/// Second half of the tutorial. It swipes to the default level, clears mTutorialPlaying so the
	/// pups may run in, then shows the hand tapping at the recorded pup position. After the pup
	/// run-in, the waits of 0.8, 0.8, 0.6 and 1.4 s add 3.6 s before TutorialComplete.
	/// </summary>
	private IEnumerator FinishSwipeTutorial()
	{
		mTutorialArrows.SetActive(true);
		mHandCursor.transform.position = mHandCursorStartPos;
		mHandCursor.Show();
		mHandCursor.MouseDown();
		
		mSoundFXPlayer.PlaySoundFX("RYDER_MISSIONSELECT_LEADPUP", false, true);
		
		yield return new WaitForSeconds(0.4f);
		
		mHandCursor.MouseDown();
		mHandCursor.MoveTo(mHandCursor.gameObject.transform.position + Vector3.left * 1.8f, 0.3f, iTween.EaseType.linear);
		
		
		
		// Centers on the same default level that Start and TutorialComplete select.
		if(!PawPatrol_Globals.ENABLE_EVEREST_IAP)
		{
			mCenterOnChildScript.CenterOn(pierButton.transform);
		}
		else
		{
			mCenterOnChildScript.CenterOn(downtownButton.transform);
		}
		
		yield return new WaitForSeconds(0.2f);
		
		mHandCursor.MouseUp();
		yield return new WaitForSeconds(0.4f);
		
		mHandCursor.Hide();
		mTutorialArrows.SetActive(false);
		
		// Must be cleared before AnimatePups, which returns at once while the tutorial flag is
		// set. The RunningIn check avoids restarting a run-in already under way.
		mTutorialPlaying = false;
		if (mAnimationState != AnimatingState.RunningIn)
		{
			AnimatePups(true);
		}
		
		yield return new WaitForSeconds(0.8f);
		
		mHandCursor.transform.position = mHandCursorPupPos;
		mHandCursor.Show();
		
		yield return new WaitForSeconds(0.8f);
		
		mHandCursor.Click();
		
		yield return new WaitForSeconds(0.6f);
		
		mHandCursor.Hide();
		
		yield return new WaitForSeconds(1.4f);
		
		TutorialComplete();
	}
	
	/// <summary>
	/// Reached from the no-tutorial path, the end of FinishSwipeTutorial or SkipTutorial. The
	/// global is written before SetSelectedLevel, so that call finds no change and only plays the
	/// level voice, and only when mTutorialPlaying is already false. On the skip path it is still
	/// true, so no voice plays.
	/// </summary>
	private void TutorialComplete()
	{
		mSkipBt.enabled = false;
		mSkipLabel.enabled = false;
		
		if (!PawPatrol_Globals.ENABLE_EVEREST_IAP)
		{
			PawPatrol_Globals.SELECTED_LEVEL = PawPatrol_Globals.SelectedLevel.Dock;
			SetSelectedLevel(PawPatrol_Globals.SelectedLevel.Dock);
			
			mCenterOnChildScript.CenterOn(pierButton.transform);
		}
		else
		{
			PawPatrol_Globals.SELECTED_LEVEL = PawPatrol_Globals.SelectedLevel.Downtown;
			SetSelectedLevel(PawPatrol_Globals.SelectedLevel.Downtown);

			mCenterOnChildScript.CenterOn(downtownButton.transform);
		}
		
		// Restores the normal centering spring after the tutorial's softer value of 3.
		mCenterOnChildScript.springStrength = 7;
		
		mTutorialPlaying = false;
		mHandCursor.Hide();
		mTutorialArrows.SetActive(false);
		tutorialInteractionGuard.enabled = false;
		// Clearing the flag makes PlaySwipeTutorial take its short path the next time this screen
		// starts.
		PawPatrol_Globals.SHOULD_DO_LOOKOUT_TUTORIAL = false;
		
		// restoring purchases may finish asynchronously, so the restore button is checked after the tutorial
		
		if (!StoreKitHandler.isDowntownIAPPurchased && PawPatrol_Globals.ENABLE_EVEREST_IAP)
		{
			btnRestorePurchases.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Stops both tutorial coroutines by name and completes the tutorial, which clears
	/// mTutorialPlaying. That lets the AnimatePups call below run the pups in unless a run-in is
	/// already playing.
	/// </summary>
	public void SkipTutorial()
	{
		awardsPanel.SkipTutorial();
		StopCoroutine("PlaySwipeTutorial");
		StopCoroutine("FinishSwipeTutorial");
		
		source.Stop();
		
		TutorialComplete();
		
		mSoundFXPlayer.PlaySoundFX("RYDER_SETUP_SKIP", false, true);
		
		if (mAnimationState != AnimatingState.RunningIn)
		{
			AnimatePups(true);
		}
	}
	
	// Parental / IAP
	///////////////////////
	public void UnlockDowntownClicked()
	{
		// Any reachability other than NotReachable counts as online.
		bool isInternetAvailable = Application.internetReachability != NetworkReachability.NotReachable; 
		Debug.Log("Internet Connection: " + isInternetAvailable);
		
		if (isInternetAvailable == false)
		{
			Debug.Log("MissionSelectScreen::UnlockDowntownClicked() Show native dialog");
			// Offline, only a native message with the localized no-network title and description
			// is built; no store call is made.
			MobileNativeMessage msg = new MobileNativeMessage(GetLocalizedText(LocalizableText.NO_NETWORK), GetLocalizedText(LocalizableText.NO_NETWORK_DESC));
		} 
		else 
		{
			// Both one-shot handlers are subscribed before the inventory query, so a fast reply
			// still reaches them. The details screen waits in its Loading state until one of them
			// fires.
			storeKitHandler.productsReceivedSignal.AddOnce(HandleProductsReceived);
			storeKitHandler.productListErrorSignal.AddOnce(HandleProductListError);
			iapDetailsScreen.Show(IAPDetailsScreen.UnlockState.Loading);	// Show loading screen
			
			storeKitHandler.QueryInventory();
			mSoundFXPlayer.PlaySoundFX("RYDER_IAP_MESSAGE", false, false);
		}
	}
	
	/// <summary>
	/// Fills the popup with the Downtown price and routes its unlock button to PurchaseIAPClicked,
	/// which removes this listener again.
	/// </summary>
	void HandleProductsReceived()
	{
		Debug.Log("MissionSelectScreen::HandleProductsReceived() ");
		iapDetailsScreen.SetScreenState( storeKitHandler.GetDowntownPrice() );
		iapDetailsScreen.sigUnlockPressed.AddListener(PurchaseIAPClicked);

	}
	
	/// <summary>
	/// Writes fixed English error text into the popup's price and button labels.
	/// </summary>
	void HandleProductListError()
	{
		Debug.Log("MissionSelectScreen::HandleProductListError() ");
		iapDetailsScreen.priceText.text = "Can't connect to server.";
		iapDetailsScreen.unlockBtnText.text = "Try again later.";
	}
	
	/// <summary>
	/// Leaves the details popup for the parental gate. Success continues the purchase, and closing
	/// the window runs HideParentalGateScreen to drop both listeners.
	/// </summary>
	public void PurchaseIAPClicked()
	{
		iapDetailsScreen.sigUnlockPressed.RemoveListener(PurchaseIAPClicked);
		
		iapDetailsScreen.Hide();
		
		parentalLockScreen.sigParentalSuccess.AddListener(ParentalGateSuccess);
		parentalLockScreen.sigWindowClosed.AddListener(HideParentalGateScreen);
		parentalLockScreen.Show();
	}
	
	/// <summary>
	/// Cleanup when the parental window closes without success, so a later gate does not call old
	/// handlers.
	/// </summary>
	public void HideParentalGateScreen()
	{
		parentalLockScreen.sigParentalSuccess.RemoveListener(ParentalGateSuccess);
		parentalLockScreen.sigWindowClosed.RemoveListener(HideParentalGateScreen);
	}
	
	
	
	/// <summary>
	/// Shows the Waiting state, then starts the purchase. The result comes back through
	/// productPurchasedSignal to HandleProductPurchased, which SetupIAPScreenState subscribes while
	/// Downtown is locked.
	/// </summary>
	public void ParentalGateSuccess()
	{
		parentalLockScreen.sigParentalSuccess.RemoveListener(ParentalGateSuccess);
		parentalLockScreen.gameObject.SetActive(false);
		
		iapDetailsScreen.Show(IAPDetailsScreen.UnlockState.Waiting);	// Show loading screen while waiting for the store response
		
		storeKitHandler.PurchaseDowntown();
	}
	
	/// <summary>
	/// Redraws the lock state from the store handler's purchase flag once a purchase reports back.
	/// </summary>
	void HandleProductPurchased()
	{
		Debug.Log("MissionSelectScreen::HandleProductPurchased() ");
		SetupIAPScreenState();
	}
	
	/// <summary>
	/// Hides both IAP popups and sets the Downtown button, lock icon and restore button from the
	/// purchase flag. When purchased, it drops the purchase listener.
	/// </summary>
	void SetupIAPScreenState()
	{
		iapDetailsScreen.Hide();
		parentalLockScreen.gameObject.SetActive(false);
		
		Debug.Log ("SetupIAPScreenState() isDowntownIAPPurchased:" + StoreKitHandler.isDowntownIAPPurchased);
		if(StoreKitHandler.isDowntownIAPPurchased)
		{
			btnIAPLock.gameObject.SetActive(false);
			downtownButton.gameObject.GetComponent<UISprite>().color = downtownNormal;
			btnRestorePurchases.gameObject.SetActive(false);
			storeKitHandler.productPurchasedSignal.RemoveListener(HandleProductPurchased);
		}
		else
		{
			// Turning off colour change keeps the button's hover and press tints from replacing
			// the grey lock tint.
			downtownButton.allowColorChange = false;
			downtownButton.gameObject.GetComponent<UISprite>().color = downtownGreyscale;
			btnRestorePurchases.gameObject.SetActive(true);
			btnIAPLock.gameObject.SetActive(true);
			// Removing before adding means repeated calls to this method do not stack
			// subscriptions.
			storeKitHandler.productPurchasedSignal.RemoveListener(HandleProductPurchased);
			storeKitHandler.productPurchasedSignal.AddListener(HandleProductPurchased);
		}
	}
	
	
	/// <summary>
	/// Offline, this only builds the native no-network message. Online, it shows the processing
	/// window, which also makes Escape do nothing, and subscribes once to the restore result before
	/// starting the restore.
	/// </summary>
	public void RestorePurchasesClicked()
	{
		bool isInternetAvailable = Application.internetReachability != NetworkReachability.NotReachable; 
		Debug.Log("MissionSelectScreen::RestorePurchasesClicked() Internet Connection: " + isInternetAvailable);
		
		if (isInternetAvailable == false)
		{
			MobileNativeMessage msg = new MobileNativeMessage(GetLocalizedText(LocalizableText.NO_NETWORK), GetLocalizedText(LocalizableText.NO_NETWORK_DESC));
		} 
		else 
		{
		
			txtProcessing.text = GetLocalizedText(LocalizableText.RESTORING_PURCHASES);
			iapProcessingScreen.SetActive(true);
			storeKitHandler.restorePurchasesSignal.AddOnce(HandleRestoreComplete);
			storeKitHandler.RestorePurchases();
		}
	}

	/// <summary>
	/// Two-level lookup: the text id, then the region prefix, compared by exact string. Any unknown
	/// region falls back to English, and Spanish and Mexican share the same text. An id with no
	/// case returns the empty string.
	/// </summary>
	string GetLocalizedText(LocalizableText localizeId) 
	{
		string localization = string.Empty;
		
		switch(localizeId)
		{
		case LocalizableText.RESTORING_PURCHASES:
			switch (PawPatrol_Globals.RegionPrefix)
			{
			case "English": 
				localization = "Restoring purchase...\nPlease Wait";
				break;
			case "Dutch": 
				localization = "Aankopen worden hersteld... momentje geduld";
				break;
			case "German": 
				localization = "Kauf wird wiederhergestellt ... Bitte warten";
				break;
			case "Portuguese":
				localization = "Restaurando compras... Aguarde";
				break;
			case "Russian":
				localization = "Восстановление покупки... Пожалуйста, подождите";
				break;
			case "Italian":
				localization = "Stiamo ripristinando l'acquisto… La preghiamo di attendere";
				break;
			case "Spanish":
				localization = "Restaurando la compra... Por favor espera.";
				break;
			case "Mexican":
				localization = "Restaurando la compra... Por favor espera.";
				break;
			default:
				localization = "Restoring purchase...\nPlease Wait";
				break;
			}
			break;
			
		case LocalizableText.NO_NETWORK:
			switch (PawPatrol_Globals.RegionPrefix)
			{
			case "English": 
				localization = "No Network Connection";
				break;
			case "Dutch": 
				localization = "Geen netwerkverbinding";
				break;
			case "German": 
				localization = "Keine Netzwerkverbindung";
				break;
			case "Portuguese":
				localization = "Sem conexão com a internet";
				break;
			case "Russian":
				localization = "Нет сетевого соединения";
				break;
			case "Italian":
				localization = "Nessuna connessione di rete";
				break;
			case "Spanish":
				localization = "Sin conexión a Red";
				break;
			case "Mexican":
				localization = "Sin conexión a Red";
				break;
			default:
				localization = "No Network Connection";
				break;
			}
			break;
			
		case LocalizableText.NO_NETWORK_DESC:
			switch (PawPatrol_Globals.RegionPrefix)
			{
			case "English": 
				localization = "You must be connected to the internet to use this feature.";
				break;
			case "Dutch": 
				localization = "Om deze functie te kunnen gebruiken, moet je met het internet verbonden zijn.";
				break;
			case "German": 
				localization = "Zur Nutzung dieses Features ist eine Internetverbindung erforderlich.";
				break;
			case "Portuguese":
				localization = "Você precisa estar conectado à internet para usar este recurso.";
				break;
			case "Russian":
				localization = "Вы должны быть подключены к сети Интернет, чтобы использовать этот компонент";
				break;
			case "Italian":
				localization = "Per utilizzare questa funzione, è necessario essere connessi a internet.";
				break;
			case "Spanish":
				localization = "Tienes que estar conectado a internet para utilizar esta característica.";
				break;
			case "Mexican":
				localization = "Tienes que estar conectado a internet para utilizar esta característica.";
				break;
			default:
				localization = "You must be connected to the internet to use this feature.";
				break;
			}
			break;
			
		case LocalizableText.RESTORE_COMPLETE:
				switch (PawPatrol_Globals.RegionPrefix) {
				case "English":
						localization = "Restore purchase complete!";
						break;
				case "Dutch":
						localization = "Aankopen herstellen gelukt!";
						break;
				case "German":
						localization = "Kauf-Wiederherstellung abgeschlossen!";
						break;
				case "Portuguese":
						localization = "Restauração de compras completa!";
						break;
				case "Russian":
						localization = "Восстановление покупки завершено!";
						break;
				case "Italian":
						localization = "Acquisto ripristinato!";
						break;
				case "Spanish":
						localization = "¡Compra restauradada completada!";
						break;
				case "Mexican":
						localization = "¡Compra restauradada completada!";
						break;
				default:
						localization = "Restore purchase complete!";
						break;
				}
				break;
	
		case LocalizableText.RESTORE_FAILED:
				switch (PawPatrol_Globals.RegionPrefix) {
				case "English":
						localization = "Restore purchase failed.";
						break;
				case "Dutch":
						localization = "Aankoop herstellen mislukt.";
						break;
				case "German":
						localization = "Kauf-Wiederherstellung gescheitert.";
						break;
				case "Portuguese":
						localization = "A restauração da compra falhou.";
						break;
				case "Russian":
						localization = "Не удается восстановить покупку.";
						break;
				case "Italian":
						localization = "Non è stato possibile ripristinare l'acquisto.";
						break;
				case "Spanish":
						localization = "Restauración de compra fallida";
						break;
				case "Mexican":
						localization = "Restauración de compra fallida";
						break;
				default:
						localization = "Restore purchase failed.";
						break;
				}
				break;
		}
		
		return localization;
	}
	
	/// <summary>
	/// Success updates the text and redraws the lock from the purchase flag; failure only changes
	/// the text. In both cases the window is dismissed after a delay.
	/// </summary>
	public void HandleRestoreComplete(bool bSuccess)
	{
		Debug.Log("MissionSelectScreen::HandleRestoreComplete() bSuccess:" + bSuccess);
		
		if (bSuccess == true)
		{
			txtProcessing.text = GetLocalizedText(LocalizableText.RESTORE_COMPLETE);
			SetupIAPScreenState();
		}
		else
		{
			txtProcessing.text = GetLocalizedText(LocalizableText.RESTORE_FAILED);
		}
		AnimateWindowAway();
		
	}
	public void AnimateWindowAway()
	{
		// The tween's oncomplete calls HideProcessingWindow on this object when the 2-second tween
		// ends, so the result text stays on screen until then.
		iTween.MoveTo(iapProcessingScreen.gameObject, iTween.Hash("time", 2.0f, "oncomplete", "HideProcessingWindow", "oncompletetarget", this.gameObject));
	}
	public void HideProcessingWindow()
	{
		iapProcessingScreen.SetActive(false);
	}
	
	/// <summary>
	/// Deletes the stored Downtown purchase key, then redraws the lock from the purchase flag.
	/// </summary>
	public void ResetIAPClicked()
	{
		Debug.Log("ResetIAPClicked" );
		
		PlayerPrefs.DeleteKey(StoreKitHandler.DOWNTOWN_IAP_PREF);
		SetupIAPScreenState();
	}
	
	
	/// <summary>
	/// A finished wipe-in starts the pup run-in; while the tutorial runs, AnimatePups returns
	/// without doing anything. A finished wipe-out, requested by SelectedAniComplete, loads the
	/// next scene.
	/// </summary>
	private void ScreenWipeComplete(bool aTransitionIn)
	{
		if (aTransitionIn)
		{

				AnimatePups(true);

		}
		else
		{
				NextScene();
		}
	}
	
	private void FixedUpdate()
	{
		// Counts every fixed step, whatever the state. At Unity's default 0.02 s step, the 70-tick
		// run-in and run-out last 1.4 s, and Chase's 210-tick selection lasts 4.2 s.
		mAnimationStateCount ++;
		
		switch (mAnimationState)
		{
		case AnimatingState.Idle:
			break;
		case AnimatingState.RunningOut:
			if (mAnimationStateCount >= 70)
			{
				AnimateOutComplete();
			}
			break;
		case AnimatingState.RunningIn:
			if (mAnimationStateCount >= 70)
			{
				AnimateInComplete();
			}
			break;
		case AnimatingState.Selected:
			if (mAnimationStateCount >= mCurrentAniNumFrames)
			{
				SelectedAniComplete();
			}
			break;
		}
	}
	
	/// <summary>
	/// Maps the centered child to a level; any other object is ignored. Downtown is checked for
	/// null because Start destroys that button when the purchase feature is off.
	/// </summary>
	private void centerOnCallback(GameObject target)
	{
		if (target == trainButton.gameObject)
		{
			SetSelectedLevel(PawPatrol_Globals.SelectedLevel.Train);
		} 
		else if (target == mountainButton.gameObject)
		{
			SetSelectedLevel(PawPatrol_Globals.SelectedLevel.Mountain);
		} 
		else if (target == pierButton.gameObject)
		{
			SetSelectedLevel(PawPatrol_Globals.SelectedLevel.Dock);
		}	
		else if (downtownButton != null && target == downtownButton.gameObject)
		{
			SetSelectedLevel(PawPatrol_Globals.SelectedLevel.Downtown);
		}
	}
	
	/// <summary>
	/// Plays the level's voice and the choose-a-leader prompt unless the tutorial is running; the
	/// match is on the enum name.
	/// </summary>
	private void SetSelectedLevel(PawPatrol_Globals.SelectedLevel aSelectedLevel)
	{
		
		if (aSelectedLevel.ToString() == "Dock" && !mTutorialPlaying)
		{
			mSoundFXPlayer.PlaySoundFX("MISSIONSELECT_BAY", true, true);
			mSoundFXPlayer.PlaySoundFX("RYDER_LEADPUP_CHOOSE", true, false);
		}
		else if (aSelectedLevel.ToString() == "Mountain" && !mTutorialPlaying)
		{
			mSoundFXPlayer.PlaySoundFX("MISSIONSELECT_JAKES", true, true);
			mSoundFXPlayer.PlaySoundFX("RYDER_LEADPUP_CHOOSE", true, false);
		}
		else if (aSelectedLevel.ToString() == "Downtown" && !mTutorialPlaying)
		{
			mSoundFXPlayer.PlaySoundFX("MISSIONSELECT_DOWNTOWN", true, true);
			mSoundFXPlayer.PlaySoundFX("RYDER_LEADPUP_CHOOSE", true, false);
		}
		else if (aSelectedLevel.ToString() == "Train" && !mTutorialPlaying)
		{
			mSoundFXPlayer.PlaySoundFX("MISSIONSELECT_TRAIN", true, true);
			mSoundFXPlayer.PlaySoundFX("RYDER_LEADPUP_CHOOSE", true, false);
		}
		
		// Only a real change moves the pups. Example: idle with the Train pair, a swipe to
		// Mountain runs Marshall and Chase out for 70 ticks. AnimateOutComplete then runs Rubble
		// and Skye in for 70 ticks. During a run-in, only mPupsChanged is set here, and
		// AnimateInComplete reverses the pair.
		if (aSelectedLevel != PawPatrol_Globals.SELECTED_LEVEL)
		{
			PawPatrol_Globals.SELECTED_LEVEL = aSelectedLevel;
			
			UpdateActivePups();
			
			if (mAnimationState == AnimatingState.Idle)
			{
				AnimatePups(false);
			}
		}
	}
	
	/// <summary>
	/// Always returns without doing anything while the tutorial runs.
	/// </summary>
	private void AnimatePups(bool aIn)
	{
		
		if (mTutorialPlaying == true)
		{
			return;
		}
		
		
		if (aIn)
		{
			// Picks the pair for the current level. Returning when that exact pair is already
			// assigned stops the wipe-in and the tutorial from restarting the enter clip. Chase
			// belongs to both Train and Downtown, which works because AnimateOutComplete clears
			// the pair first.
			switch(PawPatrol_Globals.SELECTED_LEVEL) 
			{
			case PawPatrol_Globals.SelectedLevel.Train:
				if (activePup1 == pupMarshall && activePup2 == pupChase)
				{
					return;
				}
				activePup1 = pupMarshall;
				activePup2 = pupChase;
				break;
			case PawPatrol_Globals.SelectedLevel.Mountain:
				if (activePup1 == pupRubble && activePup2 == pupSkye)
				{
					return;
				}
				activePup1 = pupRubble;
				activePup2 = pupSkye;
				break;
			case PawPatrol_Globals.SelectedLevel.Downtown:
				if (activePup1 == pupEverest && activePup2 == pupChase)
				{
					return;
				}
				activePup1 = pupEverest;
				activePup2 = pupChase;
				break;
			case PawPatrol_Globals.SelectedLevel.Dock:
				if (activePup1 == pupRocky && activePup2 == pupZuma)
				{
					return;
				}
				activePup1 = pupRocky;
				activePup2 = pupZuma;
				break;
			}
			ChangeAnimatingState(AnimatingState.RunningIn);
			activePup1.Play("Select_Enter");
			activePup2.Play("Select_Enter");
			
			mPupsChanged = false;
		} 
		else // OUT
		{
			// Run-out hides the selectors at once so no pup can be chosen while the pair leaves.
			ChangeAnimatingState(AnimatingState.RunningOut);
			leftPupSelector.gameObject.SetActive(false);
			rightPupSelector.gameObject.SetActive(false);
			activePup1.Play("Select_Exit");
			activePup2.Play("Select_Exit");
			
		}
	}
	
	/// <summary>
	/// Parks the pair offscreen and clears both references. PupSelected then ignores taps, and
	/// AnimatePups sees no pair and runs in the pair for the current level.
	/// </summary>
	private void AnimateOutComplete()
	{
		activePup1.Play("Select_OffscreenIdle");
		activePup2.Play("Select_OffscreenIdle");
		activePup1 = null;
		activePup2 = null;
		AnimatePups(true);
	}
	
	/// <summary>
	/// If the level changed during the run-in, the pair runs straight back out; otherwise the pair
	/// settles into Idle with its selectors shown.
	/// </summary>
	private void AnimateInComplete()
	{
		
		
		if (mPupsChanged == true)
		{
			AnimatePups(false);
			return;
		}
		
		ChangeAnimatingState(AnimatingState.Idle);
		leftPupSelector.gameObject.SetActive(true);
		rightPupSelector.gameObject.SetActive(true);
		UpdateActivePups();
		activePup1.Play("Select_Idle");
		activePup2.Play("Select_Idle");
	}
	
	private void SelectedAniComplete()
	{
		mScreenTransition.TransitionOut();
	}
	
	/// <summary>
	/// Resetting the counter makes each threshold in FixedUpdate measure from the start of its own
	/// phase.
	/// </summary>
	private void ChangeAnimatingState(AnimatingState aAnimatingState)
	{
		mAnimationState = aAnimatingState;
		mAnimationStateCount = 0;
	}
	
	/// <summary>
	/// Left and right selector indices follow the same pup order AnimatePups uses for activePup1
	/// and activePup2. Every call sets mPupsChanged.
	/// </summary>
	public void UpdateActivePups()
	{
		switch (PawPatrol_Globals.SELECTED_LEVEL) 
		{
		case PawPatrol_Globals.SelectedLevel.Train:
			leftPupSelector.index = PawPatrol_Globals.SelectedLeadPup.Marshall;
			rightPupSelector.index = PawPatrol_Globals.SelectedLeadPup.Chase;
			break;
		case PawPatrol_Globals.SelectedLevel.Mountain:
			leftPupSelector.index = PawPatrol_Globals.SelectedLeadPup.Rubble;
			rightPupSelector.index = PawPatrol_Globals.SelectedLeadPup.Skye;
			break;
		case PawPatrol_Globals.SelectedLevel.Downtown:
			leftPupSelector.index = PawPatrol_Globals.SelectedLeadPup.Everest;
			rightPupSelector.index = PawPatrol_Globals.SelectedLeadPup.Chase;
			break;
		case PawPatrol_Globals.SelectedLevel.Dock:
			leftPupSelector.index = PawPatrol_Globals.SelectedLeadPup.Rocky;
			rightPupSelector.index = PawPatrol_Globals.SelectedLeadPup.Zuma;
			break;
		}
		mPupsChanged = true;
	}
	
	/// <summary>
	/// This tap handler only writes the level global; it plays no voice and starts no pup
	/// animation.
	/// </summary>
	public void TrainbuttonClicked()
	{
		PawPatrol_Globals.SELECTED_LEVEL = PawPatrol_Globals.SelectedLevel.Train;
	}
	
	public void MountainbuttonClicked()
	{
		PawPatrol_Globals.SELECTED_LEVEL = PawPatrol_Globals.SelectedLevel.Mountain;
	}
	
	public void DowntownbuttonClicked()
	{
		PawPatrol_Globals.SELECTED_LEVEL = PawPatrol_Globals.SelectedLevel.Downtown;
	}
	
	public void PierbuttonClicked()
	{
		PawPatrol_Globals.SELECTED_LEVEL = PawPatrol_Globals.SelectedLevel.Dock;
	}
	
	/// <summary>
	/// Ignores taps while no pair is on screen. For a locked Downtown level it opens the purchase
	/// flow instead of choosing. Otherwise it locks the level buttons and scroll view, stores the
	/// lead pup, plays that pup's selection clip and voice, and enters Selected. FixedUpdate then
	/// starts the wipe-out after mCurrentAniNumFrames ticks.
	/// </summary>
	public void PupSelected(LeadPupSelect_Pup aSelectPup)
	{
		if (activePup1 == null || activePup2 == null)
		{
			return;
		}
		
		
		if ( PawPatrol_Globals.SELECTED_LEVEL == PawPatrol_Globals.SelectedLevel.Downtown &&
			false == StoreKitHandler.isDowntownIAPPurchased) 
		{
			this.UnlockDowntownClicked();
			return;
		}

		isLevelSelected = true;
		
		trainButton.enabled = false;
		mountainButton.enabled = false;
		pierButton.enabled = false;
		if (downtownButton != null)
		{
			downtownButton.enabled = false;
		}
		scrollView.enabled = false;
		
		leftPupSelector.gameObject.SetActive(false);
		rightPupSelector.gameObject.SetActive(false);
		
		PawPatrol_Globals.SELECTED_LEAD_PUP = aSelectPup.index;
		
		// Stays pupChase if the index matches no case below.
		Animation pupAnimation = pupChase;
		
		switch (aSelectPup.index) 
		{
		case PawPatrol_Globals.SelectedLeadPup.Chase: 
				pupAnimation = pupChase; 
				mCurrentAniNumFrames = 210;
				mSoundFXPlayer.PlaySoundFX("CHASE_LEADPUP_SELECT", false, true);
				break;
		case PawPatrol_Globals.SelectedLeadPup.Marshall: 
				pupAnimation = pupMarshall; 
				mCurrentAniNumFrames = 105;
				mSoundFXPlayer.PlaySoundFX("MARSHALL_LEADPUP_SELECT", false, true);
				break;
		case PawPatrol_Globals.SelectedLeadPup.Rubble: 
				pupAnimation = pupRubble; 
				mCurrentAniNumFrames = 111;
				mSoundFXPlayer.PlaySoundFX("RUBBLE_LEADPUP_SELECT", false, true);
				break;
		case PawPatrol_Globals.SelectedLeadPup.Skye: 
				pupAnimation = pupSkye; 
				mCurrentAniNumFrames = 114;
				mSoundFXPlayer.PlaySoundFX("SKYE_LEADPUP_SELECT", false, true);
				break;
		case PawPatrol_Globals.SelectedLeadPup.Rocky: 
				pupAnimation = pupRocky; 
				mCurrentAniNumFrames = 84;
				mSoundFXPlayer.PlaySoundFX("ROCKY_LEADPUP_SELECT", false, true);
				break;
		case PawPatrol_Globals.SelectedLeadPup.Zuma: 
				pupAnimation = pupZuma; 
				mCurrentAniNumFrames = 120;
				mSoundFXPlayer.PlaySoundFX("ZUMA_LEADPUP_SELECT", false, true);
				break;
		case PawPatrol_Globals.SelectedLeadPup.Everest:
				pupAnimation = pupEverest; 
				mCurrentAniNumFrames = 84;
				mSoundFXPlayer.PlaySoundFX("EVEREST_LEADPUP_SELECT", false, true);
				break;
		}
		
		// Concatenating with string.Empty turns the enum into its name for the logging call.
		Omniture.LogPupSelect(string.Empty + aSelectPup.index);
		
		pupAnimation.Play("Select_Selected");
		
		ChangeAnimatingState(AnimatingState.Selected);
	}
	
	/// <summary>
	/// Drops this object's store and transition listeners before the scene switch, then logs a
	/// start for the level. The setup scene depends on the level and, for Train, Mountain and
	/// Downtown, on which of the two pups was chosen; Dock has one scene for both pups.
	/// </summary>
	private void NextScene() 
	{
		storeKitHandler.productPurchasedSignal.RemoveListener(HandleProductPurchased);
		
		mScreenTransition.signalTransitionComplete.RemoveListener(ScreenWipeComplete);
		switch (PawPatrol_Globals.SELECTED_LEVEL) 
		{
		case PawPatrol_Globals.SelectedLevel.Train:
			Omniture.LogTrainStart();
			if (PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Marshall)
			{
				PawPatrol_Globals.SwitchLevel("MissionSetupScreenChase");
			} 
			else 
			{
				PawPatrol_Globals.SwitchLevel("MissionSetupScreenMarshall");
			}
			break;
		case PawPatrol_Globals.SelectedLevel.Mountain:
			Omniture.LogMountainStart();
			if (PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Rubble)
			{
				PawPatrol_Globals.SwitchLevel("MissionSetupScreenSkye");
			} 
			else
			{
				PawPatrol_Globals.SwitchLevel("MissionSetupScreenRubble");
			}
			break;
			
		case PawPatrol_Globals.SelectedLevel.Downtown:
			Omniture.LogDowntownStart();
			if(PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Everest)
			{
				PawPatrol_Globals.SwitchLevel("MissionSetupScreenChase_Downtown");
			}
			else
			{
				PawPatrol_Globals.SwitchLevel("MissionSetupScreenEverest");
			}
			break;
		case PawPatrol_Globals.SelectedLevel.Dock:
			Omniture.LogBayStart();
			PawPatrol_Globals.SwitchLevel("MissionSetupScreenRockyZuma");
			break;
		}
	}
}
