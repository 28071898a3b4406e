/*
 * Base class for level triggers. Start puts each one on the character layer.
 */
using UnityEngine;

public abstract class GameplayTrigger : SimpleTrigger
{
	// Use this for initialization
	void Start ()
	{
		gameObject.layer = PawPatrol_Layers.CHARACTER_LAYER;
	}
	
	#region Custom Methods
	public abstract void CharacterDidEnterTrigger(Level aLevel);
	#endregion
}
