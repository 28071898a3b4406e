/*
 * Base for the Marshall states; Constructor pulls the controller, transition and sound player out
 * of the shared table, and a missing key or wrong type leaves the field null instead of throwing.
 */
using UnityEngine;
using System.Collections;

public class MarshallMini_State : GameplayState
{
    protected PawPatrol_Transition mTransition;
    protected MarshallMini_Controller mMarshallMiniController;
    protected PawPatrol_SoundFXPlayer mSoundFXPlayer;

    public override void Constructor(System.Collections.Hashtable aObject)
    {
        base.Constructor(aObject);
        mMarshallMiniController = aObject["marshallmini_controller"] as MarshallMini_Controller;
        mTransition = aObject["transition"] as PawPatrol_Transition;
        mSoundFXPlayer = aObject["soundFX"] as PawPatrol_SoundFXPlayer;
    }
}
