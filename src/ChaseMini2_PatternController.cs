using UnityEngine;
using System;
using strange.extensions.signal.impl;
using Random=UnityEngine.Random;

/// <summary>
/// Runs the colour-pattern rounds. Each round blanks the last N of 9 slots, N being 1, 2, then 3,
/// and the player taps them in order.
/// </summary>
public class ChaseMini2_PatternController : MonoBehaviour 
{
	public const int PATTERN_LENGTH = 9;
	public const int NUM_PATTERNS = 16;
	public const int NUM_ROUNDS_REQUIRED = 3;
	public int mNumUnspecifiedColors = 0;
	
	public int mNumRoundsLeftToPass = 0;
	public int mNumColorsCorrectSoFar = 0;
	
	public int mCurrentColorIndex = 0;
	public chaseDashButtonColor mCurrentColor;

	public ChasePatternSampleButton[] mPatternDisplay;
	
	public ChaseMini2_CamController mCamController;
	
	private int[,] _mPatternList;
	private int[] _mCurrentPattern;

	private ChaseMini2_Dash mTruckDash;
	private Transform[] mGlows;
	private GameObject mPatternDisplayContainer;	
	
	// Sounds
	public AudioClip mCorrectButtonSound;
	public AudioClip mWrongButtonSound;
	
	public PawPatrol_SoundFXPlayer mSoundFXPlayer;
	
	// Pattern complete signal
	public Signal patternRoundCompleteSignal = new Signal();
	public Signal miniGameCompletedSignal = new Signal();
	public Signal correctButtonPressedSignal = new Signal();
	
	private float idleElapsed = 0f;
	private bool isPatternVODone;
	private bool isIntroductionVO = true;
	private bool allowDashButtonInput;
	
	private int numTries;
	private int mCurrentPatternHighlightIndex;

	void Start () 
	{
		// Set up the initial model
		mNumUnspecifiedColors = 1;
		// Hint choice in Update also tests for NUM_ROUNDS_REQUIRED to detect the first round.
		mNumRoundsLeftToPass = NUM_ROUNDS_REQUIRED;
		InitializePatterns();
		
		mPatternDisplayContainer = GameObject.Find("PatternDisplay");
		ShowPatternDisplay(false);
		mTruckDash = GetComponentInChildren<ChaseMini2_Dash>();
		mGlows = new Transform[5];
		mGlows[0] = GameObject.Find("button_3").transform.FindChild("Glow");
		mGlows[1] = GameObject.Find("button_0").transform.FindChild("Glow");
		mGlows[2] = GameObject.Find("button_2").transform.FindChild("Glow");
		mGlows[3] = GameObject.Find("button_1").transform.FindChild("Glow");
		mGlows[4] = GameObject.Find("button_4").transform.FindChild("Glow");
	}
		
	// load the list of patterns
	void InitializePatterns()
	{
		// Each row repeats a three-colour unit three times, so the tail can be predicted from the
		// first three colours. Values index chaseDashButtonColor and mGlows, so they must stay in
		// 0 to 4.
		_mPatternList = new int[,]{
			{0, 1, 1, 0, 1, 1, 0, 1, 1}, 
			{2, 3, 0, 2, 3, 0, 2, 3, 0},
			{3, 1, 3, 3, 1, 3, 3, 1, 3}, 
			{4, 4, 0, 4, 4, 0, 4, 4, 0}, 
			{4, 0, 0, 4, 0, 0, 4, 0, 0}, 
			{0, 1, 2, 0, 1, 2, 0, 1, 2},
			{2, 1, 2, 2, 1, 2, 2, 1, 2}, 
			{2, 2, 0, 2, 2, 0, 2, 2, 0}, 
			{3, 4, 4, 3, 4, 4, 3, 4, 4},
			{1, 4, 3, 1, 4, 3, 1, 4, 3}, 
			{4, 1, 4, 4, 1, 4, 4, 1, 4}, 
			{0, 0, 3, 0, 0, 3, 0, 0, 3}, 
			{0, 3, 3, 0, 3, 3, 0, 3, 3}, 
			{2, 1, 0, 2, 1, 0, 2, 1, 0},
			{1, 3, 1, 1, 3, 1, 1, 3, 1}, 
			{3, 3, 4, 3, 3, 4, 3, 3, 4}};
		_mCurrentPattern = new int[PATTERN_LENGTH];
	}
	
	// chooses a new pattern from the list at random
	void SelectNewPattern() 
	{
		int selection = Random.Range(0, NUM_PATTERNS);
		// Copies one row of the 2D array; offsets are in bytes, 4 per int. Row 2 starts at 2*9*4 =
		// 72.
		Buffer.BlockCopy(_mPatternList, selection* PATTERN_LENGTH*4, _mCurrentPattern, 0, PATTERN_LENGTH*4);
		
		// Start hints
		PlayPatternVO();
	}
	
	//==========================================================================
	// Gameplay
	//==========================================================================
	void Update()
	{
		if (isPatternVODone)
		{
			idleElapsed += Time.deltaTime;
		}
		
		// Only advances after the pattern VO ends, so the tap prompt comes 10 seconds after the
		// last input or VO.
		if (idleElapsed > 10)
		{
			idleElapsed = 0;
			
			if (mNumRoundsLeftToPass == NUM_ROUNDS_REQUIRED)
			{
				mSoundFXPlayer.PlaySoundFX("CHASE_MINI2_TAPNEXT_SINGLE");	
			}
			else
			{
				mSoundFXPlayer.PlaySoundFX("CHASE_MINI2_TAPNEXT_MULTIPLE");			
			}
		}
	}
	
	public void PlayPatternVO()
	{
		// Disallow dash button input
		isPatternVODone = false;
		
		mSoundFXPlayer.PlaySoundFX("CHASE_MINI2_HINT_PATTERN_LEADING", true);
		mSoundFXPlayer.signalAudioQueueComplete.AddOnce(PlayPatternColorsVO);
	}
	
	public void PlayPatternColorsVO()
	{
		// Start pattern highlight at 0
		mCurrentPatternHighlightIndex = 0;

		// Play lead in for pattern to give kids time to focus
		mSoundFXPlayer.PlaySoundFX("CHASE_MINI2_" + (chaseDashButtonColor)_mCurrentPattern[0] + "_LEAD");
		// Speaks the three-colour unit twice before the highlighted run.
		mSoundFXPlayer.PlaySoundFX("CHASE_MINI2_" + (chaseDashButtonColor)_mCurrentPattern[1] + "_LEAD", true);
		mSoundFXPlayer.PlaySoundFX("CHASE_MINI2_" + (chaseDashButtonColor)_mCurrentPattern[2], true);
		
		mSoundFXPlayer.PlaySoundFX("CHASE_MINI2_" + (chaseDashButtonColor)_mCurrentPattern[0] + "_LEAD", true);
		mSoundFXPlayer.PlaySoundFX("CHASE_MINI2_" + (chaseDashButtonColor)_mCurrentPattern[1] + "_LEAD", true);
		mSoundFXPlayer.PlaySoundFX("CHASE_MINI2_" + (chaseDashButtonColor)_mCurrentPattern[2], true);
		
		// Highlight and voice over each color
		// Hack. For the last round, we need to say 3 colors.
		// Number of slots to voice. First round with no taps: 6+2+0 = 8; third round: 6+0+0 = 6.
		int maxIndexToPlay = 6 + (3 - mNumUnspecifiedColors) + mNumColorsCorrectSoFar;
		// Extra lead clips cover slots 7 and 8 when they are shown, since the two spoken units
		// cover only 6.
		if (maxIndexToPlay >= 7)
		{
			mSoundFXPlayer.PlaySoundFX("CHASE_MINI2_" + (chaseDashButtonColor)_mCurrentPattern[0] + "_LEAD", true);
		}
		if (maxIndexToPlay >= 8)
		{
			mSoundFXPlayer.PlaySoundFX("CHASE_MINI2_" + (chaseDashButtonColor)_mCurrentPattern[1] + "_LEAD", true);
		}
		
		// Start highlighting cascade
		HighlightNextPatternIndex();
		
		// Reset
		allowDashButtonInput = true;
		mTruckDash.EnableDashButtons();
	}

	private void HighlightNextPatternIndex()
	{
		// Highlight current index
		ClearPatternHighlights();
		// Each highlight lasts until the next clip in the queue completes.
		mPatternDisplay[mCurrentPatternHighlightIndex].Highlight(true);
		
		// Update
		mCurrentPatternHighlightIndex++;
		int maxIndexToPlay = 6 + (3 - mNumUnspecifiedColors) + mNumColorsCorrectSoFar;
		
		// When we are finished, play closing VO and pause highlight at last seen index
		if (mCurrentPatternHighlightIndex < maxIndexToPlay)
		{
			// Play next highlight when current VO finishes
			mSoundFXPlayer.signalAudioClipComplete.AddListener(HighlightNextPatternIndex);
		}
		else
		{
			mSoundFXPlayer.signalAudioClipComplete.AddListener(PlayClosingPatternVO);
		}
	}
	
	private void PlayClosingPatternVO()
	{
		// Hack. Clear highlight in case GUI.Update didn't finish running before this.
		ClearPatternHighlights();
	
		// Clip number rises with round and progress: round 1 gives 4-3-0 = 1, round 3 with one tap
		// gives 4-1-1 = 2. Clips exist only for 1 to 3.
		mSoundFXPlayer.PlaySoundFX("CHASE_MINI2_NEXTCOLOR" + (4 - mNumRoundsLeftToPass - mNumColorsCorrectSoFar));

		// Allow dash button input
		isPatternVODone = true;
		allowDashButtonInput = true;
	}
	
	private void ClearPatternHighlights()
	{
		for (int i = 0; i < PATTERN_LENGTH; i++)
		{
			mPatternDisplay[i].Highlight(false);
		}
		
		// Hack. Clear delegate to prevent race conditions.
		mSoundFXPlayer.signalAudioClipComplete.RemoveListener(HighlightNextPatternIndex);
		mSoundFXPlayer.signalAudioClipComplete.RemoveListener(PlayClosingPatternVO);
	}
	
	// to begin the game, pick a new random pattern and light the dash board for the first pattern
	public void BeginGame()
	{
		// VO
		if (!isIntroductionVO)
		{
			mSoundFXPlayer.PlaySoundFX("CHASE_MINI2_INTRO_PART2C", true);
		}
		else
		{
			isIntroductionVO = false;
			
			mSoundFXPlayer.PlaySoundFX("CHASE_MINI2_INTRO_PART2A");
			mSoundFXPlayer.PlaySoundFX("CHASE_MINI2_INTRO_PART2B", true);
			mSoundFXPlayer.PlaySoundFX("CHASE_MINI2_INTRO_PART2C", true);
		}
		
		SelectNewPattern();
		ShowPatternDisplay(false);
		mCamController.dashViewCompleteSignal.AddOnce(DashViewComplete);
		
		// First blank slot; for round 1 that is index 8.
		mCurrentColorIndex = PATTERN_LENGTH - mNumUnspecifiedColors;
		mNumColorsCorrectSoFar = 0;
		
		// Buttons stay disabled until the colour VO re-enables them.
		mTruckDash.DisableDashButtons();
		
		UpdatePatternDisplay();
		WaitForButton();
	}
	
	void WaitForButton()
	{
		mCurrentColor = (chaseDashButtonColor)_mCurrentPattern[mCurrentColorIndex];
	}
	
	void UpdatePatternDisplay()
	{
		// Slots before this show their colour; the rest show as blanks.
		int num_index_completed = PATTERN_LENGTH - mNumUnspecifiedColors + mNumColorsCorrectSoFar;
		for (int i = 0; i < num_index_completed; i++)
		{
			mPatternDisplay[i].color = (chaseDashButtonColor)_mCurrentPattern[i];
		}
		
		for (int i = num_index_completed; i < PATTERN_LENGTH; i++)
		{
			mPatternDisplay[i].color = chaseDashButtonColor.UNSPECIFIED;
		}
	}
	
	public void ShowPatternDisplay(bool show)
	{
		NGUITools.SetActive(mPatternDisplayContainer, show);
	}
	
	public void ButtonPressed(chaseDashButtonColor color)
	{
		if (allowDashButtonInput) 
		{
			// Clear pattern highlight
			ClearPatternHighlights();
			
			if (isPatternVODone)
			{
				idleElapsed = 0f;
			}
			
			// Check button push
			if (color == mCurrentColor)
			{
				CorrectButtonPressed();
			}
			else
			{
				WrongButtonPressed();
			}
		}
	}
	
	private void CorrectButtonPressed()
	{
		// Repeats the caller's check, and clearing the flag straight away stops a double tap from
		// scoring twice.
		if (allowDashButtonInput)
		{
			allowDashButtonInput = false;
			numTries = 0;
			
			// Encouragement VO
			int encouragementIndex = UnityEngine.Random.Range(0, 2);
			switch (encouragementIndex)
			{
				case 0:
					mSoundFXPlayer.PlaySoundFX("CHASE_MINI2_ENCOURAGE_PAWSOME", true, true);
					break;
				case 1:
					mSoundFXPlayer.PlaySoundFX("CHASE_MINI2_ENCOURAGE_GREATWORK", true, true);				
					break;
			}
			
			correctButtonPressedSignal.Dispatch();
			
			// Read before the counter increments, so it points at the slot just filled.
			int indexToFlash = PATTERN_LENGTH - mNumUnspecifiedColors + mNumColorsCorrectSoFar;
			
			ClearPatternHighlights();
			mPatternDisplay[indexToFlash].PlayParticleBurst();
	
			mNumColorsCorrectSoFar++;
			
			// Turn off Glow
			mGlows[_mCurrentPattern[mCurrentColorIndex]].gameObject.SetActive(false);
			
			mCurrentColorIndex++;
			
			// Correct button sound
			audio.clip = mCorrectButtonSound;
			audio.Play();
			
			// Update pattern display
			UpdatePatternDisplay();
			
			// Update game state
			if (mNumColorsCorrectSoFar >= mNumUnspecifiedColors)
			{
				// Round Completed
				iTween.MoveTo(gameObject, iTween.Hash("time", 1.0, "oncomplete", "RoundCompleted"));
				
				// Disable hints
				isPatternVODone = false;
				
				// Turn on truck lights
				NGUITools.SetActiveChildren(GameObject.Find("TruckLights"), true);
			}
			else
			{
				// Round still ongoing
				allowDashButtonInput = true;
				WaitForButton();
			}
		}
	}
	
	private void WrongButtonPressed()
	{
		numTries++;
		
		// First wrong tap gives a short hint, second replays the pattern, third and later light
		// the right button.
		switch (numTries)
		{
			case 1:
				mSoundFXPlayer.PlaySoundFX("CHASE_MINI2_HINT_WRONGCOLOR", true, true);
				break;
			case 2:
				mSoundFXPlayer.PlaySoundFX("CHASE_MINI2_HINT_OOPS", true, true);
				// Replaying the pattern also resets the highlight cascade and the idle timer gate.
				PlayPatternVO();
				break;
			default:
				PlayHintVO();
				break;
		}
		
		
		// Wrong button sound
		audio.clip = mWrongButtonSound;
		audio.Play();
	}
	
	void RoundCompleted()
	{
		// Update game state
		mNumRoundsLeftToPass--;
		
		if (mNumRoundsLeftToPass == 0)
		{
			// Game Completed
			MiniGameCompleted();
		}
		else
		{		
			if (mNumRoundsLeftToPass == 2)
			{
				mSoundFXPlayer.PlaySoundFX("CHASE_MINI2_CUTSCENE_PROGRESS", true);
			}
			else if (mNumRoundsLeftToPass == 1)
			{
				mSoundFXPlayer.PlaySoundFX("CHASE_MINI2_CUTSCENE_HEAVEHO", true);			
			}
			
			// Prepare for next round
			mNumUnspecifiedColors++;
				
			// Round completed signal
			patternRoundCompleteSignal.Dispatch();
				
			// Next round
			BeginGame();
		}
	}
	
	private void PlayHintVO()
	{
		// Play a variation of "Child, tap the _____"
		int validHintVOIndex = UnityEngine.Random.Range(0, 3);
		switch (validHintVOIndex)
		{
			case 0:
				mSoundFXPlayer.PlaySoundFX("CHASE_MINI2_HINT_BUTTONWENEED", true, true);
				break;
			case 1:
				mSoundFXPlayer.PlaySoundFX("CHASE_MINI2_HINT_BUTTONWENEED_ALT", true, true);
				break;
			case 2:
				mSoundFXPlayer.PlaySoundFX("CHASE_MINI2_HINT_BUTTONWENEED_ALT2", true, true);
				break;
		}
		
		// Turn on Glow
		HighlightDashButton();
		
		// Play "tap it" hint
		mSoundFXPlayer.PlaySoundFX("CHASE_MINI2_HINT_TAPIT", true);
	}
	
	private void HighlightDashButton()
	{
		// Pattern values index mGlows, whose order is set in Start, not the button names.
		mGlows[_mCurrentPattern[mCurrentColorIndex]].gameObject.SetActive(true);
	}
	
	private void DashViewComplete()
	{
		ShowPatternDisplay(true);
		
		// Turn off truck lights
		NGUITools.SetActiveChildren(GameObject.Find("TruckLights"), false);
	}
	
	private void MiniGameCompleted()
	{
		miniGameCompletedSignal.Dispatch();
		
		mSoundFXPlayer.PlaySoundFX("CHASE_MINI2_CUTSCENE_OUTSNOWBANK", true);
		mSoundFXPlayer.PlaySoundFX("CHASE_MINI2_CUTSCENE_SAVEDMAYOR", true);
		mSoundFXPlayer.PlaySoundFX("CHASE_MINI2_CONCLUSION", true);
		// Switches scene only after all three closing clips finish.
		mSoundFXPlayer.signalAudioQueueComplete.AddOnce(ConclusionVOComplete);
	}
	private void ConclusionVOComplete()
	{	
		PawPatrol_Globals.SwitchLevel("LevelComplete");
	}
}
