/*
 * A clickable achievement. Every turtle plays Emerge, then this object starts a 30 second linear
 * MoveTo after 0.25 s. At the tween's start Swim switches the turtles to Swim, and Spin turns the
 * group on each update.
 */
using UnityEngine;
using System.Collections;

public class PawPatrol_Turtles : PawPatrol_ClickableAchievement 
{
	public Animation[] mTurtles;
	
	protected 
	override void DoAnimation()
	{
		mSoundFXPlayer.PlaySoundFX("turtles", true, false );
		mGameplayController.EnterWatchingAnimationState( 60 );
		Animate();
	}

	private void Animate()
	{
		for ( int i = 0; i < mTurtles.Length; i++ )
		{
			mTurtles[i].Play("Emerge");
		}

		Hashtable tweenProps = new Hashtable();
		tweenProps.Add("delay", 0.25f);
		// iTween calls these by name as messages on this object, so the strings must match Swim
		// and Spin.
		tweenProps.Add("onstart", "Swim");
		tweenProps.Add("time", 30.0f);
		tweenProps.Add("onupdate", "Spin");
		tweenProps.Add("EaseType","linear");
		iTween.MoveTo(gameObject, tweenProps);
	}

	public void Swim()
	{
		for ( int i = 0; i < mTurtles.Length; i++ )
		{
			mTurtles[i].Play("Swim");
		}
	}

	public void Spin()
	{
		// -50 degrees per second about local up, about 1500 degrees over the 30 s tween.
		transform.Rotate ( Vector3.up , -50.0f * Time.deltaTime );
	}
}
