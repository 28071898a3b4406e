/*
 * A gameplay trigger that takes no action when a character enters it.
 */
using UnityEngine;

public class SupportPupNotifyTrigger : GameplayTrigger
{

	#region GameplayTrigger overrides
	
	public override void CharacterDidEnterTrigger(Level aLevel)
	{
	}
	
	#endregion

}
