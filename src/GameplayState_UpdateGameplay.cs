using UnityEngine;

/// <summary>
/// Normal play: each step runs the level's main update, which steps the lead pup, music, HUD and
/// ground objects.
/// </summary>
public class GameplayState_UpdateGameplay : GameplayState {

	public override void Execute(int aStep){
		base.Execute(aStep);
		mLevel.Execute(aStep);
	}
}
