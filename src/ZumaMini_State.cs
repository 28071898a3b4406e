/*
 * Base for Zuma states: Constructor reads the controller, transition, HUD and sound player from
 * the shared table, where a missing key or wrong type leaves null, and every Execute rotates the
 * light unless mUpdateLightRotation is cleared.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Zuma mini_ state.
/// </summary>
public class ZumaMini_State : GameplayState 
{
	protected ZumaMini_Controller mZumaMiniController;
	protected PawPatrol_Transition mTransition;
	protected ZumaMini_Hud mHud;
	protected PawPatrol_SoundFXPlayer mSoundFXPlayer;
	protected bool mUpdateLightRotation = true;
	
	public override void Constructor(Hashtable aObject)
	{
		base.Constructor(aObject);
		mZumaMiniController = aObject["zumamini_controller"] as ZumaMini_Controller;
		mTransition = aObject["transition"] as PawPatrol_Transition;
		mHud = aObject["hud"] as ZumaMini_Hud;
		mSoundFXPlayer = aObject["soundFX"] as PawPatrol_SoundFXPlayer;
	}
	
	public override void Execute (int aStep)
	{
		base.Execute (aStep);
		if(mUpdateLightRotation)
		{
			mZumaMiniController.RotationLight();
		}
	}
}
