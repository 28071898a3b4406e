/*
 * Idles until the player taps, restoring the normal time scale on entry and replaying the tap hint
 * every 600th step.
 */
using UnityEngine;

public class RubbleMini_WaitingForClick : RubbleMini_State
{
	private Vector3 mDirection;			// direction in which to move
	private float mVariation;
	private float mMaxVelocity = 3;		// max velocity
	
	public RubbleMini_WaitingForClick()
	{
	}
	
	public override void Enter()
	{
		base.Enter();
		
		Time.timeScale = 1;
	}
	
	public override void Execute(int aStep)
	{
		base.Execute(aStep);
		
		if (aStep % 600 == 0)
		{
			mSoundFX.PlaySoundFX("hint_tap", true, false);		
		}
	}
}
