using UnityEngine;

public class LevelCompleteTrigger : GameplayTrigger
{
	#region GameplayTrigger overrides

	public override void CharacterDidEnterTrigger (Level aLevel)
	{
		// Ends the level as soon as a character enters.
		aLevel.LevelComplete();
	}

	#endregion
}
