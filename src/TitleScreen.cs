/*
 * Runs the title screen. Awake sets up localisation and chooses a quality level. Start loads the
 * Ryder voice clips, scales the music volume, wires the buttons and starts a looping voice
 * sequence. Update steps that sequence through the PlayNextClip coroutine, with the
 * audioClipDelays entry as the pause before each clip. The mSoundQueued and mSceneComplete flags
 * stop Update from queueing clips over each other. The Escape key quits only if neither the
 * privacy modal nor the credits panel takes it. The play button stops the voices, and its
 * animation's end starts a wipe that loads the profile selection scene.
 */
using UnityEngine;
using System.Collections;
using PlayHaven;

public class TitleScreen : MonoBehaviour
{
	#region member objects

	public float[] audioClipDelays;
	public AudioSource bgMusicSource;

	public PawPatrol_SoundFXPlayer mSoundFXPlayer;

	public UIButton playButton;

    public UIButton privacyButton;
    public UIButton creditsButton;

	public UIButton moreDordaTixButton;
    public PrivacyModal privacyModal;
	public Animator ryder;

	public GameObject everest;

    public CreditsScreen creditsScreen;

	#endregion
	
	#region NBH

	public PlayHavenManager mPlayHavenManager;

	public PlayHavenContentRequester mContentRequester;

	#endregion

	public PawPatrol_Transition mScreenTransition;

	private bool mMainAudioSequencePlaying;
	private bool mSoundQueued;
	private bool mSceneComplete;
	private string[] mAudioClips;
	private int currentSound;

	public Animation[] mPupAnimations;


	#region IPhoneMethods

	void Awake()
	{
		PawPatrol_Globals.SetupInternational();
		
		
		Debug.Log("Quality: " + QualitySettings.GetQualityLevel());
		Debug.Log ("System Memory: " + SystemInfo.systemMemorySize);
		Debug.Log ("Graphics Memory: " + SystemInfo.graphicsMemorySize);
		
		// Quality stays at index 0 if neither named level exists; "Android_Test" is searched
		// second, so it wins over "Fastest" when both are present.
		int quality = 0;
		string[] names = QualitySettings.names;
		for(int i = 0; i < names.Length; ++i)
		{
			if(names[i] == "Fastest")
			{
				quality = i;
			}
		}

		for(int i = 0; i < names.Length; ++i)
		{
			if(names[i] == "Android_Test")
			{
				quality = i;
			}
		}
		
		Debug.Log("DEVICE ANDROID: Quality settings set to: " + names[quality]);
		
		QualitySettings.SetQualityLevel(quality, true);
	}

	#endregion

	#region MonoBehaviour

	// Use this for initialization
	void Start ()
	{		
		// Slot 0 plays first and the rest are reached by Update, which indexes audioClipDelays
		// with the same counter, so the two arrays are expected to line up.
		mAudioClips  = new string[8]{"RYDER_PAWPATROL", "RYDER_RESCUERUN", "RYDER_PLAY", "RYDER_PLAY_ALT", "RYDER_PLAY", "RYDER_PLAY_ALT", "RYDER_PLAY", "RYDER_PLAY_ALT"};
		mSoundFXPlayer.init();

		LoadSounds();

		Screen.autorotateToLandscapeRight = true;
		Screen.autorotateToLandscapeLeft = true;
		
		Omniture.LogNewGame();
		
		// Scales the inspector volume by the user setting; e.g. 0.8 × 0.5 gives 0.4.
		bgMusicSource.volume = bgMusicSource.volume * PawPatrol_Settings.BackgroundMusicVolume;
		
		mScreenTransition.TransitionIn ();

        privacyButton.onClick.Add(new EventDelegate(ShowPrivacyModal));
        moreDordaTixButton.onClick.Add(new EventDelegate(MoreNickbuttonClick));
		creditsButton.onClick.Add(new EventDelegate(CreditsbuttonClick));

		// set random idles
		for(int i = 0; i < mPupAnimations.Length; ++i)
		{
			// Starts each pup's title idle at a random time between 0 and the length of its "Idle"
			// clip, so the pups are not in step.
			mPupAnimations[i]["Title_Screen_Idle"].time = Random.Range(0, mPupAnimations[i]["Idle"].length * 1);
		}
        
		// Hides that button's sprite and gives its left and right anchors to the credits button,
		// which takes its place on screen.
		moreDordaTixButton.GetComponent<UISprite>().enabled = false;
		creditsButton.GetComponent<UISprite>().leftAnchor = moreDordaTixButton.GetComponent<UISprite>().leftAnchor;
		creditsButton.GetComponent<UISprite>().rightAnchor = moreDordaTixButton.GetComponent<UISprite>().rightAnchor;

		PlayFirstClip();
		
		everest.SetActive (PawPatrol_Globals.ENABLE_EVEREST_IAP);
	}

	void PlayFirstClip()
	{
		ryder.Play("Idle1");
		mMainAudioSequencePlaying = true;
		// Started by name so PlayButtonClicked can stop it with StopCoroutine("PlayNextClip").
		StartCoroutine("PlayNextClip", 0);
	}

	/// <summary>
	/// mSoundQueued blocks Update from queueing another clip during the delay. An index equal to the
	/// length stops the sound, and any larger index ends the sequence.
	/// </summary>
	IEnumerator PlayNextClip(float aDelay = 0.0f)
	{
		// Set before the wait and cleared after it, so Update does not start another clip while
		// this one is pending.
		mSoundQueued = true; 
		yield return new WaitForSeconds(aDelay);
		mSoundQueued = false;
		if (currentSound == mAudioClips.Length)
		{
			mSoundFXPlayer.StopSoundFX(true, false);
		}
		else if (currentSound > mAudioClips.Length)
		{
			mSceneComplete = true;
		}
		else
		{
			mSoundFXPlayer.PlaySoundFX(mAudioClips[currentSound], false,false);
		} 
	}

	// Update is called once per frame
	void Update ()
	{
        // && is evaluated left to right, so the modal gets the press first and the credits panel
        // only if the modal did not take it.
        if (Input.GetKeyDown(KeyCode.Escape) && !privacyModal.BackButtonPressed() && !creditsScreen.BackButtonPressed())
        {
			Application.Quit();
        }
		
		// Nothing is queued once the sequence has ended or while a delay is still running.
		if (mSceneComplete || mSoundQueued)
		{
			return;
		}
		
		// A new clip is queued only after the current one finishes and while the play button has
		// not been pressed.
		if (!mSoundFXPlayer.isPlaying() && mMainAudioSequencePlaying)
		{
			// play next audio
			currentSound = currentSound + 1 >= audioClipDelays.Length ? 0 : currentSound + 1;
			// The counter wraps once the next index reaches the delays array's length; with 8
			// delays, the clip after index 7 is index 0.
			StartCoroutine("PlayNextClip", audioClipDelays[currentSound]);
		}

	}

	void ScreenWipeComplete(bool aTransitionIn)
	{
		// Only the outgoing wipe switches scenes; the incoming wipe from Start also signals this
		// handler but is ignored.
		if( !aTransitionIn )
		{
			PawPatrol_Globals.SwitchLevel("ProfileSelectScreen");
		}
	}

	#endregion

	#region IBM methods

	void MoreNickbuttonClick()
	{
		bool connected = (Application.internetReachability != NetworkReachability.NotReachable);
		
		Debug.Log("Internet Connection: " + connected);
		// With no network reported, the content request is skipped.
		if(!connected)
		{
			return;
		}
		
		mContentRequester.Request();
	}

	void CreditsbuttonClick()
	{
	}
	
	void ShowPrivacyModal()
	{
		privacyModal.Show();
	}
	
	#endregion
	
	
	#region Object Delegates
	
	public void PlayButtonClicked()
	{
		// Stops the pending voice coroutine, so a queued clip cannot play over the play-button
		// line.
		StopCoroutine("PlayNextClip");
		mMainAudioSequencePlaying = false;
		mSoundFXPlayer.PlaySoundFX("RYDER_PLAY_B", false, true);
		// Turning off the collider stops repeated clicks while the play animation runs.
		playButton.collider.enabled = false;
	}
	
	public void PlayButtonAniComplete()
	{
		// The listener is added right before TransitionOut, so the outgoing wipe's end reaches
		// ScreenWipeComplete.
		mScreenTransition.signalTransitionComplete.AddListener(ScreenWipeComplete);
		mScreenTransition.TransitionOut();
	}
	
	
	#endregion

	private void LoadSounds()
	{
		mSoundFXPlayer.LoadAudioClipLocalizable("RYDER_PAWPATROL", "/Ryder/ryder_pawpatrol", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("RYDER_RESCUERUN", "/Ryder/ryder_rescuerun", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("RYDER_PLAY", "/Ryder/ryder_play", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("RYDER_PLAY_ALT", "/Ryder/ryder_play_alt", 0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("RYDER_PLAY_B", "/Ryder/ryder_play_b", 0.5f);
	}
	
}
