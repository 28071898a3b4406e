/*
 * Runs the level results screen. Start loads voice-overs picked from the selected level, the lead
 * pup and the bones collected, then shows that level's backdrop and pups, wipes in and queues the
 * voice-overs. A click blocker stays on until the sound queue empties. The Lookout button plays
 * one more line and, when the audio queue completes, wipes out toward mission select; Play Again
 * logs a replay and wipes out toward the level's scene. Both paths store the target in mNextScene,
 * and the wipe-out completion saves the user and loads it, so mNextScene must be set before
 * TransitionOut.
 */
using UnityEngine;

public class LevelCompleteScreen : MonoBehaviour
{	
	public AudioSource bgMusicSource;
	
	public PawPatrol_Transition mScreenTransition;
	public PawPatrol_SoundFXPlayer mSoundFXPlayer;
	
	public UIWidget bayView;
	public UIWidget mountainView;
	public UIWidget trainView;
	public UIWidget downtownView;
	
	public Animation pupChase;
	public Animation pupMarshall;
	public Animation pupRubble;
	public Animation pupSkye;
	public Animation pupZuma;
	public Animation pupRocky;
	public Animation pupEverest;
	
	int currentSound = -1;
	
	public BoxCollider playAgainCollider;
	public BoxCollider lookoutCollider;
	public BoxCollider clickBlocker;
	
	private bool lookoutPressed = false;
	
	private string mNextScene;

	// Use this for initialization
	void Start () 
	{
		mSoundFXPlayer.init();
		
		LoadSounds();
		
		UpdatePupView();
		UpdateLevelView();
		
		mScreenTransition.signalTransitionComplete.AddListener( ScreenWipeComplete );
		mScreenTransition.TransitionIn();
		// Voice-overs are requested in this order: intro, the chime, treats, the badge if one was
		// earned, then the closing prompts.
		mSoundFXPlayer.PlaySoundFX("intro", true, false);
		mSoundFXPlayer.PlaySoundFX("chime", true, false);
		mSoundFXPlayer.PlaySoundFX("treats", true, false);

		
		// Same cutoff as the lowest tier in LoadSounds (80), so "badge" is only played when a clip
		// was loaded for it; 100 bones plays silver, 79 plays none.
		if( PawPatrol_Globals.BONES_COLLECTED > 79 )
		{
			mSoundFXPlayer.PlaySoundFX("badge", true, false);
		}
		
		mSoundFXPlayer.PlaySoundFX("achievements", true, false);
		mSoundFXPlayer.PlaySoundFX("replay", true, false);
		mSoundFXPlayer.PlaySoundFX("choose_new", true, false);
	}

	void LoadSounds()
	{
		mSoundFXPlayer.LoadAudioClipLocalizable( "treats", "/Ryder/ryder_results_treats", 0.5f );
		mSoundFXPlayer.LoadAudioClip( "chime", "audio/fx/misc/victory_chime", 0.5f);
		
		// Checked from the highest tier down so exactly one badge clip is loaded: 120 bones gives
		// gold, 100 silver, 85 bronze, below 80 none.
		if( PawPatrol_Globals.BONES_COLLECTED >= 110 )
		{
			mSoundFXPlayer.LoadAudioClipLocalizable( "badge", "/Ryder/ryder_results_gold", 0.5f );
		}
		else if( PawPatrol_Globals.BONES_COLLECTED >= 95 )
		{
			mSoundFXPlayer.LoadAudioClipLocalizable( "badge", "/Ryder/ryder_results_silver", 0.5f );
		}
		else if( PawPatrol_Globals.BONES_COLLECTED >= 80 )
		{
			mSoundFXPlayer.LoadAudioClipLocalizable( "badge", "/Ryder/ryder_results_bronze", 0.5f );
		}
		
		mSoundFXPlayer.LoadAudioClipLocalizable( "achievements", "/Ryder/ryder_results_badges", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "replay", "/Ryder/ryder_results_playagain", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "choose_new", "/Ryder/ryder_results_choosenew", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "lookout_button", "/Ryder/ryder_results_tothelookout", 0.5f );
		
		// The intro line depends on the level, and for Downtown also on whether Everest was the
		// lead pup.
		switch(PawPatrol_Globals.SELECTED_LEVEL)
		{
			case PawPatrol_Globals.SelectedLevel.Dock:
				mSoundFXPlayer.LoadAudioClipLocalizable( "intro", "/Ryder/ryder_results_bay", 0.5f );
				break;
			case PawPatrol_Globals.SelectedLevel.Mountain:
				mSoundFXPlayer.LoadAudioClipLocalizable( "intro", "/Ryder/ryder_results_jake", 0.5f );	
			break;
			case PawPatrol_Globals.SelectedLevel.Train:
				mSoundFXPlayer.LoadAudioClipLocalizable( "intro", "/Ryder/ryder_results_train", 0.5f );
				break;
			case PawPatrol_Globals.SelectedLevel.Downtown:
				if( PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Everest )
				{
					mSoundFXPlayer.LoadAudioClipLocalizable( "intro", "/Ryder/ryder_missionselect_earnedmayor", 0.5f );	
				}
				else
				{
					mSoundFXPlayer.LoadAudioClipLocalizable( "intro", "/Downtown/ryder_results_downtown_chickaletta", 0.5f );
				}
				break;
		}
	}
	
	void Update()
	{
		// Keeps clicks blocked while the voice-overs queued in Start are pending; once the sound
		// player reports an empty queue the blocker is switched off for good.
		if( clickBlocker.enabled )
		{
			if( mSoundFXPlayer.QueueEmpty() )
			{
				clickBlocker.enabled = false;
			}
		}
		
		if( Input.GetKeyDown(KeyCode.Escape) ) 
		{
			PawPatrol_Globals.SwitchLevel("TitleScreen");
		}
	}
	
	public void LookoutButtonClick()
	{
		// Disabling both colliders on the first call turns repeat clicks into no-ops and stops
		// Play Again from competing with this exit.
		if(lookoutCollider.enabled)
		{
			lookoutCollider.enabled = false;
			playAgainCollider.enabled = false;
			// Subscribed before the clip is queued so the queue-complete signal after this line
			// reaches LoadMissionSelect.
			mSoundFXPlayer.signalAudioQueueComplete.AddListener( LoadMissionSelect );
			mSoundFXPlayer.PlaySoundFX( "lookout_button", true, true );
		}
	}
	
	public void LoadMissionSelect()
	{
		mNextScene = "MissionSelectScreen";
		mScreenTransition.TransitionOut();
	}
	
	
	public void PlayAgainButtonClick()
	{
		// Makes LookoutButtonClick return early once a replay is chosen, so it cannot overwrite
		// mNextScene.
		lookoutCollider.enabled = false;
		
		switch(PawPatrol_Globals.SELECTED_LEVEL)
		{
			case PawPatrol_Globals.SelectedLevel.Train:
				Omniture.LogTrainReplay();
				mNextScene = "trainPrototype";
			break;
			case PawPatrol_Globals.SelectedLevel.Mountain:
				Omniture.LogMountainReplay();
				mNextScene = "mountainPrototype";
				break;
			case PawPatrol_Globals.SelectedLevel.Dock:
				Omniture.LogBayReplay();
				mNextScene = "pierPrototype";
			break;
			case PawPatrol_Globals.SelectedLevel.Downtown:
				Omniture.LogDowntownReplay();
				mNextScene = "downtownPrototype";
			break;
		}
		mScreenTransition.TransitionOut();
	}
	
	/// <summary>
	/// Called with true after the wipe-in and with false after a wipe-out; only the wipe-out leaves
	/// the screen.
	/// </summary>
	private void ScreenWipeComplete( bool aTransitionIn )
	{
		if( aTransitionIn )
		{
			UpdateTreatCounter();
		}
		else
		{
			NextScene();
		}
	}
	
	
	private void NextScene()
	{
		// Saves the user before leaving the scene, and detaches this handler from the transition
		// before the level switch.
		PawPatrol_User.SaveCurrentUser();
		mScreenTransition.signalTransitionComplete.RemoveListener( ScreenWipeComplete );
		PawPatrol_Globals.SwitchLevel( mNextScene );
	}
	
	private void UpdateTreatCounter()
	{
	}
	
	/// <summary>
	/// All seven pups are hidden and stopped first, so only the two enabled for the selected level
	/// show and play their idle animation.
	/// </summary>
	private void UpdatePupView()
	{
		NGUITools.SetActive(pupEverest.gameObject,false);
		NGUITools.SetActive(pupRocky.gameObject,false);
		NGUITools.SetActive(pupZuma.gameObject,false);
		NGUITools.SetActive(pupRubble.gameObject,false);
		NGUITools.SetActive(pupSkye.gameObject,false);
		NGUITools.SetActive(pupChase.gameObject,false);
		NGUITools.SetActive(pupMarshall.gameObject,false);
		
		pupZuma.Stop();
		pupEverest.Stop();
		pupRocky.Stop();
		pupRubble.Stop();
		pupSkye.Stop();
		pupChase.Stop();
		pupMarshall.Stop();
		
		switch(PawPatrol_Globals.SELECTED_LEVEL)
		{
			case PawPatrol_Globals.SelectedLevel.Dock:
			{
				NGUITools.SetActive(pupRocky.gameObject,true);
				NGUITools.SetActive(pupZuma.gameObject,true);
				pupZuma.Play("Select_Idle");
				pupRocky.Play("Select_Idle");
				
			}
			
			break;
			case PawPatrol_Globals.SelectedLevel.Mountain:
			{
				NGUITools.SetActive(pupRubble.gameObject,true);
				NGUITools.SetActive(pupSkye.gameObject,true);
				pupRubble.Play("Select_Idle");
				pupSkye.Play("Select_Idle");
			}
			break;
			case PawPatrol_Globals.SelectedLevel.Train:
			{
				NGUITools.SetActive(pupChase.gameObject,true);
				NGUITools.SetActive(pupMarshall.gameObject,true);
				pupChase.Play("Select_Idle");
				pupMarshall.Play("Select_Idle");
			}
			break;
			case PawPatrol_Globals.SelectedLevel.Downtown:
			{
				// Chase is shown for both Train and Downtown; Downtown pairs him with Everest.
				NGUITools.SetActive(pupChase.gameObject,true);
				NGUITools.SetActive(pupEverest.gameObject,true);
				pupChase.Play("Select_Idle");
				pupEverest.Play("Select_Idle");
			}
			
			break;
		}
	}
	
	private void UpdateLevelView()
	{
		// Same hide-all-then-show-one pattern as UpdatePupView, leaving one backdrop visible for
		// the selected level.
		NGUITools.SetActive(bayView.gameObject,false);
		NGUITools.SetActive(mountainView.gameObject,false);
		NGUITools.SetActive(trainView.gameObject,false);
		NGUITools.SetActive(downtownView.gameObject,false);
		
		switch(PawPatrol_Globals.SELECTED_LEVEL)
		{
			case PawPatrol_Globals.SelectedLevel.Dock:
				NGUITools.SetActive(bayView.gameObject,true);
			break;
			case PawPatrol_Globals.SelectedLevel.Mountain:
				NGUITools.SetActive(mountainView.gameObject,true);
			break;
			case PawPatrol_Globals.SelectedLevel.Train:
				NGUITools.SetActive(trainView.gameObject,true);
			break;
			case PawPatrol_Globals.SelectedLevel.Downtown:
				NGUITools.SetActive(downtownView.gameObject,true);
			break;
		}
	}
}
