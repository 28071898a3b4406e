using UnityEngine;

/// <summary>
/// Entered when the pup passes an impasse without calling the support pup. The pup slides to a
/// stop and idles while the level keeps updating; the support button leads on.
/// </summary>
public class GameplayState_WaitingForSupportPup : GameplayState_UpdateGameplay {

	/// <summary>
	/// A pup in the air ignores the command here; its landing sends the same one in this state.
	/// </summary>
	public override void Enter(){
		base.Enter();
		mLeadPup.Command("wait_for_action");
	}
}
