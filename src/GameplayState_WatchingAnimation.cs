using UnityEngine;

/// <summary>
/// Holds play while a character animation runs: the pup stops, the level keeps updating, and
/// after mWaitFrames steps play resumes.
/// </summary>
public class GameplayState_WatchingAnimation : GameplayState_UpdateGameplay {

	/// <summary>
	/// Set by the controller before each entry.
	/// </summary>
	public int mWaitFrames;

	/// <summary>
	/// Stopping through the slide keeps the pup from stalling into the wall states, so the walk
	/// sent on resume is accepted.
	/// </summary>
	public override void Enter(){
		base.Enter();
		mLeadPup.Command("wait_for_action");
	}

	public override void Execute(int aStep){
		base.Execute(aStep);

		if(aStep >= mWaitFrames)
			mGameplayController.EnterGameplayState();
	}
}
