/*
 * Base for pickups: Constructor pulls the gameplay controller, sound player and lead pup out of a
 * Hashtable by key, and subclasses react through OnCharacterEnterTrigger.
 */
using UnityEngine;
using System.Collections;

public abstract class Collectable : SimpleTrigger
{
    protected PawPatrol_GameplayController mGameplayController;
    protected PawPatrol_SoundFXPlayer mSoundFXPlayer;
    protected LeadPup mLeadPup;
	
	public override void Constructor( Hashtable aObject )
	{
        // A missing key or a value of another type leaves the field null, since the Hashtable
        // indexer returns null and as does not throw.
        mGameplayController = aObject["gameplay_controller"] as PawPatrol_GameplayController;
        mSoundFXPlayer = aObject["soundFX"] as PawPatrol_SoundFXPlayer;
        mLeadPup = aObject["leadPup"] as LeadPup;
	}

    public abstract void OnCharacterEnterTrigger( Level aLevel );
}
