/*
 * Plays a scripted tutorial hand that presses, drags right and slightly up, releases and hides,
 * and then dispatches tutorialCompleteSignal. SkipTutorial only hides the hand and dispatches
 * nothing.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.signal.impl;

public class ChaseMini2_TutorialHand : MonoBehaviour
{
	public TutorialHand				handCursor;
	public Signal tutorialCompleteSignal = new Signal();

	private Vector3					mStartingHandPosition;

	void Start()
	{
		mStartingHandPosition = handCursor.transform.position;
	}

	public void GrabWinch()
	{
		handCursor.gameObject.SetActive(true);
		// Resetting to the position captured in Start lets a repeated GrabWinch replay from the
		// same spot after an earlier run moved the hand.
		handCursor.transform.position = mStartingHandPosition;
		StartCoroutine("PlayGrabWinchAnimation");
	}

	IEnumerator PlayGrabWinchAnimation()
	{
		handCursor.MouseUp(); //ensure hand is in correct state
		yield return new WaitForSeconds( 0.2f );

		handCursor.Show();
		yield return new WaitForSeconds(0.6f); //delay before press
		handCursor.MouseDown() ;
		yield return new WaitForSeconds(0.5f);


		Vector3 currHandPos = handCursor.gameObject.transform.position;
		// The 0.8 s wait is longer than the 0.5 s move, so the release happens after the hand
		// reaches its end point.
		handCursor.MoveTo(new Vector3(currHandPos.x + 1.9f, currHandPos.y + 0.27f, currHandPos.z), 0.5f, iTween.EaseType.linear);
		yield return new WaitForSeconds( 0.8f );
		handCursor.MouseUp();
		yield return new WaitForSeconds( 0.5f );
		handCursor.Hide();
		yield return new WaitForSeconds( 0.5f );
		TutorialFinished();
	}

	void TutorialFinished()
	{
		handCursor.gameObject.SetActive(false);
		tutorialCompleteSignal.Dispatch();
	}

	public void SkipTutorial()
	{
		handCursor.gameObject.SetActive(false);
	}
}
