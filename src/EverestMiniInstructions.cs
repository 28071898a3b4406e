/*
 * Plays the scripted tutorial in two stages chained by the sound player's queue-complete signal.
 * First three intro lines play, then a demonstration in which a hand cursor opens the launcher,
 * swings the cannon elbow and fires the hook. After the last lines, TutorialFinished hides the
 * skip button and cursor and dispatches tutorialComplete. SkipTutorial removes both pending
 * listeners, stops audio and both coroutines, and finishes at once.
 */
using UnityEngine;
using System.Collections;

using strange.extensions.signal.impl;

public class EverestMiniInstructions : MonoBehaviour
{
	/// <summary>
	/// Created in Start, so listeners can be added only after this object's Start has run.
	/// </summary>
	public Signal tutorialComplete;

	public TutorialHand handCursor;
	public GameObject skipButton;

	public PawPatrol_SoundFXPlayer mSoundFXPlayer;

	private EverestGrappleGameController gameController;

	//-------------------------------------------------------------
	private void Awake()
	{
		gameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<EverestGrappleGameController>();
		// Uses the controller's sound player, so clips loaded by the controller are available
		// here.
		mSoundFXPlayer = gameController.mSoundFXPlayer;
	}

	private void Start()
	{
		tutorialComplete = new Signal();
	}

	//-------------------------------------------------------------
	public void StartTutorial()
	{
		// Started by name so StopCoroutine with the same string can end it.
		StartCoroutine("PlayTutorial");
	}

	//-------------------------------------------------------------
	private IEnumerator PlayTutorial()
	{
		// play the scene intro
		mSoundFXPlayer.PlaySoundFX("EVEREST_MINI_INTRO_A", true, true);
		mSoundFXPlayer.PlaySoundFX("EVEREST_MINI_INTRO_B", true, false);
		mSoundFXPlayer.PlaySoundFX("EVEREST_MINI_INTRO_C", true, false);
		
		// The single-use listener moves on to PlayInstructions once all three intro lines finish.
		mSoundFXPlayer.signalAudioQueueComplete.AddOnce(SceneStoryComplete);

		yield return new WaitForSeconds(0);
	}

	//-------------------------------------------------------------
	// dispatch complete at end of tutorial
	public void SkipTutorial()
	{
		// Both listeners are removed so a later queue-complete cannot call TutorialFinished a
		// second time.
		mSoundFXPlayer.signalAudioQueueComplete.RemoveListener(SceneStoryComplete);
		mSoundFXPlayer.signalAudioQueueComplete.RemoveListener(TutorialFinished);

		mSoundFXPlayer.StopSoundFX(true, false);

		StopCoroutine("PlayTutorial");
		StopCoroutine("PlayInstructions");

		TutorialFinished();
	}

	//-------------------------------------------------------------
	private void SceneStoryComplete()
	{
		// The instructions continue only if this object is still active.
		if(gameObject.activeSelf)
		{
			StopCoroutine("PlayTutorial");
			StartCoroutine("PlayInstructions");
		}
	}

	//-------------------------------------------------------------
	private IEnumerator PlayInstructions()
	{
		// overview explanation
		mSoundFXPlayer.PlaySoundFX("EVEREST_MINI_INSTRUCTION_A", true, true);

		// wait a bit for the audio to finish
		yield return new WaitForSeconds(1.3f);

		// start the pull
		handCursor.Show();
		yield return new WaitForSeconds(0.5f);
		handCursor.MouseDown();
		gameController.grappleHook.GetComponent<EverestGrappleHook>().OpenLauncher(true);
		yield return new WaitForSeconds(1);

		// spike the launcher
		Vector3 curHandPos = handCursor.gameObject.transform.position;
		handCursor.MoveTo( new Vector3(curHandPos.x, curHandPos.y - 0.25f, curHandPos.z), 0.5f, iTween.EaseType.linear);

		mSoundFXPlayer.PlaySoundFX("EVEREST_MINI_INSTRUCTION_B", true, false);
		yield return new WaitForSeconds(5);

		// move the elbow joint
		Transform elbowJoint = gameController.cannonElbowJoint;

		float elbowRotation = 50;
		// The elbow swings to -50 only when the pup's y angle is exactly 0; any other angle, such
		// as 20 or 160, gives 50.
		if(gameController.pup.transform.rotation.eulerAngles.y == 0)
		{
			elbowRotation = -50;
		}
		iTween.RotateTo(elbowJoint.gameObject, iTween.Hash("y", elbowRotation, "time", 0.5f, "islocal", true));
		curHandPos = handCursor.gameObject.transform.position;
		handCursor.MoveTo( new Vector3(curHandPos.x - 0.25f, curHandPos.y, curHandPos.z), 0.5f, iTween.EaseType.linear);

		yield return new WaitForSeconds(0.5f);
		handCursor.MoveTo( new Vector3(curHandPos.x + 0.25f, curHandPos.y, curHandPos.z), 0.5f, iTween.EaseType.linear);

		// move back
		iTween.RotateTo(elbowJoint.gameObject, iTween.Hash("y", -elbowRotation, "time", 0.5f, "islocal", true));

		mSoundFXPlayer.PlaySoundFX("EVEREST_MINI_INSTRUCTION_C", true, false);
		yield return new WaitForSeconds(2.5f);


		// launch the cannon
		handCursor.MouseUp();

		GameObject grappleHook = gameController.grappleHook;
		// (-1, 1.5, 0) normalised is about (-0.555, 0.832, 0), and LaunchHook scales the force of
		// 2 by 200 to 400.
		grappleHook.GetComponent<EverestGrappleHook>().LaunchHook(new Vector3(-1, 1.5f, 0).normalized, 2f);
		yield return new WaitForSeconds(0.7f);
		handCursor.Hide();

		mSoundFXPlayer.PlaySoundFX("EVEREST_MINI_INSTRUCTION_D", true, false);
		mSoundFXPlayer.PlaySoundFX("EVEREST_MINI_INSTRUCTION_E", true, false);
		mSoundFXPlayer.PlaySoundFX("EVEREST_MINI_INSTRUCTION_F", true, false);
		// TutorialFinished runs once the three closing lines have played.
		mSoundFXPlayer.signalAudioQueueComplete.AddOnce(TutorialFinished);

		yield return new WaitForSeconds(0);
	}

	//-------------------------------------------------------------
	private void TutorialFinished()
	{
		skipButton.SetActive(false);
		handCursor.gameObject.SetActive(false);

		// The controller's TutorialComplete listener clears isTutorialPlaying in response.
		tutorialComplete.Dispatch();
	}
}
