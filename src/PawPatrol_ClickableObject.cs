/*
 * Base for pressable scene objects: Constructor pulls the gameplay controller, sound player and
 * lead pup out of a Hashtable, and OnStart puts the object on the clickables layer.
 */
using UnityEngine;
using System.Collections;

public class PawPatrol_ClickableObject : UpdateableBehaviour
{	
	protected PawPatrol_GameplayController mGameplayController;
	protected PawPatrol_SoundFXPlayer mSoundFXPlayer;
	protected LeadPup mLeadPup;
	
	public override void Constructor(Hashtable aObject)
	{
		// The "as" casts give null for a missing key or wrong type instead of throwing.
		mGameplayController = aObject["gameplay_controller"] as PawPatrol_GameplayController;
		mSoundFXPlayer = aObject["soundFX"] as PawPatrol_SoundFXPlayer;
		mLeadPup = aObject["leadPup"] as LeadPup;
	}
	
	protected override void OnStart() 
	{
        gameObject.layer = PawPatrol_Layers.CLICKABLES_LAYER;
    }
}
