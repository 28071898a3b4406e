/*
 * Controls a slide-out awards drawer and its show/hide buttons, and shows only the view for the
 * globally selected level. Start fits the drawer tween to the screen width and sends the drawer
 * toward its closed position; playing the tween forward opens it. PlayTutorial runs a timed
 * coroutine that shows a hand cursor, plays a voice clip, then opens and closes the drawer. Both
 * its normal end and SkipTutorial go through TutorialComplete, which hides the cursor and
 * dispatches tutorialCompleteSignal.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using System.Collections;

public class AwardsPanel : MonoBehaviour 
{	
	public UIWidget bayView;
	public UIWidget mountainView;
	public UIWidget trainView;
	public UIWidget downtownView;
	public UISprite drawer;
	public UIWidget btShow;
	public UIWidget btHide;
	public UISprite mHandCursor;
	
	private TweenPosition drawerAni;
	
	public PawPatrol_SoundFXPlayer mSoundFXPlayer;
	
	public Signal tutorialCompleteSignal = new Signal();

	// Use this for initialization
	void Start () 
	{
		Hide();
		drawerAni = drawer.GetComponent<TweenPosition>();	
		
		mHandCursor.enabled = false;
		
		float screenDiff = Screen.width - drawer.width;
		
		// Drawer wider than the screen: to.x centres it, and from.x leaves about btShow's width in
		// view when closed. For example, screen 1024, drawer 1200 and button 100 give screenDiff
		// -176, to.x -88 and from.x -1012. The four views are nudged right and narrowed to 90% to
		// fit.
		if(screenDiff < 0)
		{
			drawerAni.to.x = screenDiff * 0.5f;
			drawerAni.from.x = drawerAni.to.x - drawer.width + btShow.width - screenDiff;
			bayView.transform.Translate( Vector3.right * 0.1f );
			mountainView.transform.Translate( Vector3.right * 0.1f );
			trainView.transform.Translate( Vector3.right * 0.1f  );
			downtownView.transform.Translate( Vector3.right * 0.1f );
			
			bayView.width =(int)( bayView.width * 0.9f );
			mountainView.width = (int)( mountainView.width * 0.9f );
			trainView.width =  (int)( trainView.width * 0.9f );
			downtownView.width = (int)( downtownView.width * 0.9f );	
		}
		else
		{	
			
			// Drawer fits: screen 1280, drawer 1000 and button 100 give to.x -140 and from.x
			// -1040. to.x then moves a further 1% of the drawer width left, to -150, after from.x
			// was already computed.
			drawerAni.to.x = -screenDiff / 2;
			drawerAni.from.x = drawerAni.to.x - drawer.width + btShow.width ;		
			drawerAni.to.x = drawerAni.to.x - ( drawer.width * .01f);
		}
		UpdateLevelView();
		drawerAni.PlayReverse();
	}
	
	public void Show()
	{
		UpdateLevelView();
		btShow.enabled = false;
		btHide.enabled = true;
	}
	
	public void Hide()
	{
		btShow.enabled = true;
		btHide.enabled = false;		
	}
	
	private void UpdateLevelView()
	{
		NGUITools.SetActive(bayView.gameObject, false);
		NGUITools.SetActive(mountainView.gameObject, false);
		NGUITools.SetActive(trainView.gameObject, false);
		NGUITools.SetActive(downtownView.gameObject, false);
		switch( PawPatrol_Globals.SELECTED_LEVEL)
		{
		case PawPatrol_Globals.SelectedLevel.Dock:
			NGUITools.SetActive(bayView.gameObject, true);
			break;
		case PawPatrol_Globals.SelectedLevel.Mountain: 
			NGUITools.SetActive(mountainView.gameObject, true);
			break;
		case PawPatrol_Globals.SelectedLevel.Train:
			NGUITools.SetActive(trainView.gameObject, true);
			break;
		case PawPatrol_Globals.SelectedLevel.Downtown: 
			NGUITools.SetActive(downtownView.gameObject, true);
			break;
		}
	}

    public void PlayTutorial(float delayTime = 0)
    {
        // Started by name so SkipTutorial can stop it with StopCoroutine using the same name; a
        // full run takes delayTime plus 4.5 seconds.
        StartCoroutine("PlayAwardsDrawerTutorial", delayTime);
    }

	IEnumerator PlayAwardsDrawerTutorial( float delayTime = 0 )
	{
		yield return new WaitForSeconds(delayTime);
			
		mHandCursor.enabled = true;
		yield return new WaitForSeconds(0.6f);
		mSoundFXPlayer.PlaySoundFX("RYDER_AWARDS_VIEW", false, true);
		yield return new WaitForSeconds(0.8f);
		
		drawerAni.PlayForward();
		mHandCursor.enabled = false;
		yield return new WaitForSeconds(1.3f);
		
		mHandCursor.enabled = true;
		yield return new WaitForSeconds(0.8f);
		
		drawerAni.PlayReverse();
		mHandCursor.enabled = false;
		yield return new WaitForSeconds(1.0f);

        TutorialComplete();
	}
	
	public void SkipTutorial()
	{
		StopCoroutine("PlayAwardsDrawerTutorial");
		drawerAni.PlayReverse();

        TutorialComplete();
	}

    private void TutorialComplete()
    {
        mHandCursor.enabled = false;
        tutorialCompleteSignal.Dispatch();
    }

}
