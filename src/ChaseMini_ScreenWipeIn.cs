using UnityEngine;

/// <summary>
/// Points the camera at the lead pup and clears its destination, then starts the wipe-in
/// transition. Once the transition reports that it came in, "intro_1" plays. When that audio queue
/// ends, the listener is removed and the controller moves to walking to the segment.
/// </summary>
public class ChaseMini_ScreenWipeIn : ChaseMini_State
{
	
	public override void Enter()
	{
		base.Enter();
		
		mChaseMiniController.SetCameraTarget(mLeadPup.transform);
		
		mLeadPup.Animate("Idle", 0);
		
		mTransition.signalTransitionComplete.AddListener(ScreenWipeComplete);
		mTransition.TransitionIn();
		
		mCamera.mDestination = null;
		
	}
	
	public override void Execute(int aStep)
	{
		base.Execute(aStep);
	}
	
	public override void Exit()
	{
		// Detaches the wipe listener so a later transition does not restart the intro audio.
		mTransition.signalTransitionComplete.RemoveListener(ScreenWipeComplete);
	}
	
	private void ScreenWipeComplete(bool aTransitionIn)
	{
		// An outgoing transition's completion is ignored here.
		if (aTransitionIn)
		{
			mSoundFX.signalAudioQueueComplete.AddListener(SoundsComplete);
			mSoundFX.PlaySoundFX("intro_1", true, false);
		}
	}
	
	public void SoundsComplete()
	{
		mSoundFX.signalAudioQueueComplete.RemoveListener(SoundsComplete);
		
		mChaseMiniController.EnterWalkingToSegment();
	}
}
