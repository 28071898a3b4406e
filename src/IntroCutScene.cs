/*
 * Plays the intro cut scene: seven voice-over clips in a fixed order over background music, then a
 * screen wipe to mission select. Start loads the clips, scales the music by the user setting and
 * wipes in, and the wipe-in signal calls PlayFirstClip to start the sequence. After that, Update
 * and the PlayNextClip coroutine take turns. Update advances currentSound whenever the sound
 * player is idle and no clip is queued, and the coroutine waits that clip's delay and plays it.
 * Skipping, or running past the last clip, sets mSceneComplete, disables the skip button and wipes
 * out.
 */
using UnityEngine;
using System.Collections;


public class IntroCutScene : MonoBehaviour
{	

	/// <summary>
	/// Indexed by currentSound from 1 up to mAudioClips.Length + 1 (8 with seven clips); entry 0 is
	/// never read because the first clip is started with no delay.
	/// </summary>
	public float[] audioClipDelays;
	
	public AudioSource bgMusicSource;
	public PawPatrol_SoundFXPlayer mSoundFXPlayer;
	public UIButton mSkipButton;
	
	/// <summary>
	/// Stays false until the wipe-in completes, so Update does not advance clips before the scene
	/// is visible.
	/// </summary>
	private bool mMainAudioSequencePlaying = false;
	private bool mSceneComplete = false;
	private bool mDelayVO = false;
	
	public PawPatrol_Transition mScreenTransition;
		
	// Use this for initialization
	void Start () 
	{		
		mSoundFXPlayer.init();
		LoadSounds();
		
		// setup the audioclips to loop through	
		mAudioClips = new string[]
		{
			"RYDER_SETUP_CALLINGPUPS",
			"RYDER_SETUP_INTRO",
			"RYDER_SETUP_TROUBLE",
			"RYDER_SETUP_PUPSONDECK",
			"RYDER_SETUP_HELP",
			"RYDER_SETUP_SAVEBAY",
			"RYDER_SETUP_PLACES"
		};
		
		bgMusicSource.volume = bgMusicSource.volume * PawPatrol_Settings.BackgroundMusicVolume;
		mScreenTransition.TransitionIn();
		mScreenTransition.signalTransitionComplete.AddListener( ScreenWipeComplete );
	}
	
	private void PlayFirstClip()
	{
		Debug.Log(string.Format("IntroCutScene::PlayFirstClip"));
		// Start the sequence
		mMainAudioSequencePlaying = true;
		StartCoroutine( PlayNextClip(0f) );
	}

	
	private bool mSoundQueued = false;
	private int currentSound = 0;
	private string[] mAudioClips;
	
	// Update is called once per frame
	void Update () 
	{	
		// While a PlayNextClip coroutine is waiting out its delay, Update must not start another
		// one, or currentSound would advance more than once per clip; Escape still counts.
		if( mSceneComplete ) return;
		
		if( !mSoundQueued && mSoundFXPlayer.isPlaying() == false && mMainAudioSequencePlaying )
		{
			currentSound++;
			StartCoroutine( PlayNextClip(audioClipDelays[currentSound]) );
		}
		
		if( Input.GetKeyDown(KeyCode.Escape) )
		{
			PawPatrol_Globals.SwitchLevel( "ProfileSelectScreen" );
		}
	}
	
	private IEnumerator PlayNextClip( float aDelay = 0.0f ) 
	{
		Debug.Log(string.Format("IntroCutScene::PlayNextClip"));
		mSoundQueued = true;
		yield return new WaitForSeconds(aDelay);
		// A skip during the delay has already ended the sequence.
		if( mSceneComplete ) yield break;
		
		mSoundQueued = false;

		// Past the last clip (currentSound 7 of 7) nothing plays; stopping the player lets the
		// next Update see it idle and step to 8, which ends the scene below.
		if( currentSound == mAudioClips.Length )
		{
			mSoundFXPlayer.StopSoundFX(true,false);
		}
		else if( currentSound > mAudioClips.Length ) 
		{
			mSceneComplete = true;
			mSkipButton.enabled = false;
			mSoundFXPlayer.StopSoundFX(true,false);
			// Lerp moves the volume a deltaTime fraction toward 0.90, then the setting scales it:
			// volume 0.5, deltaTime 0.02 and setting 1 give 0.508.
			bgMusicSource.volume = Mathf.Lerp(bgMusicSource.volume, 0.90f, Time.deltaTime) * PawPatrol_Settings.BackgroundMusicVolume;
			mScreenTransition.TransitionOut();
		}
		else
		{
			mSoundFXPlayer.PlaySoundFX( mAudioClips[currentSound], false, false );
		}
	}
	
	private void ScreenWipeComplete( bool aTransitionIn )
	{
		if( aTransitionIn )
		{
			PlayFirstClip();
		}
		else
		{
			PawPatrol_Globals.SwitchLevel( "MissionSelectScreen" );
		}
	}
	
	public void SkipButtonClicked()
	{
	}
	
	public void SkipButtonAniComplete()
	{
		// Returns on a second call so the stop and the skip voice-over are not repeated, and does
		// nothing if the sequence already finished.
		if(mSceneComplete)
		{
			return;
		}
		mSceneComplete = true;
		mSoundFXPlayer.StopSoundFX(true,false);

		SceneComplete();
	}
	
	// you pressed skip
	public void SceneComplete()
	{
		mSceneComplete = true;
		mSkipButton.enabled = false;
		mSoundFXPlayer.StopSoundFX(true,false);
		mSoundFXPlayer.PlaySoundFX("RYDER_SETUP_SKIP", false, true);
		bgMusicSource.volume = Mathf.Lerp(bgMusicSource.volume, 0.90f, Time.deltaTime) * PawPatrol_Settings.BackgroundMusicVolume;
		mScreenTransition.TransitionOut();
	}
	
	void LoadSounds()
	{
		mSoundFXPlayer.LoadAudioClipLocalizable( "RYDER_SETUP_CALLINGPUPS", "/Ryder/ryder_setup_callingpups", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "RYDER_SETUP_INTRO", "/Ryder/ryder_setup_intro", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "RYDER_SETUP_TROUBLE", "/Ryder/ryder_setup_trouble", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "RYDER_SETUP_PUPSONDECK", "/Ryder/ryder_setup_pupsondeck", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "RYDER_SETUP_HELP", "/Ryder/ryder_setup_help", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "RYDER_SETUP_SAVEBAY", "/Ryder/ryder_setup_savebay", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "RYDER_SETUP_PLACES", "/Ryder/ryder_setup_places", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "RYDER_SETUP_SKIP", "/Ryder/ryder_setup_skip", 0.5f );
	}
}
