/*
 * A buff pickup: on entry it hands the subclass's GetBuff result to the Level, then moves itself
 * to the no-render layer.
 */
using UnityEngine;

public abstract class Collectable_Buff : Collectable 
{
	public
	override void OnCharacterEnterTrigger( Level aLevel ) 
	{
		aLevel.BuffCollected( GetBuff() );

		gameObject.layer = PawPatrol_Layers.NO_RENDER;
	}
	
	public abstract Buff GetBuff();
}
