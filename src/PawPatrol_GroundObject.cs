/*
 * Base for objects the lead pup can land on or run into. Constructor reads the gameplay
 * controller, sound player and lead pup from the hashtable; a missing or wrongly typed entry
 * leaves its field null.
 */
using System.Collections;
using UnityEngine;

public abstract class PawPatrol_GroundObject : SimpleTrigger
{
    protected PawPatrol_GameplayController mGameplayController;
    protected PawPatrol_SoundFXPlayer mSoundFXPlayer;
    protected LeadPup mLeadPup;

    public override void Constructor(Hashtable aObject)
    {
        mGameplayController = aObject[ "gameplay_controller" ] as PawPatrol_GameplayController;
        mSoundFXPlayer = aObject["soundFX"] as PawPatrol_SoundFXPlayer;
        mLeadPup = aObject["leadPup"] as LeadPup;
    }

    public abstract void LandedOn(Level aLevel);
    public abstract void RunOn(Level aLevel);
}
