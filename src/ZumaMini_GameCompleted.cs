/*
 * Ends the mini-game. Enter plays the flip animation, the completion particles and three
 * completion lines. Once the sound queue reports done, the screen transitions out and the
 * LevelComplete level loads.
 */
using UnityEngine;

public class ZumaMini_GameCompleted : ZumaMini_State
{
    public ZumaMini_GameCompleted()
    {

    }

    public override void Enter()
    {
        mLeadPup.Animate("Swim_Flip", 0);
        mZumaMiniController.mCompleteParticles.Play();
        mSoundFXPlayer.PlaySoundFX("complete_1", true, true);
        mSoundFXPlayer.PlaySoundFX("complete_2", true, false);
        mSoundFXPlayer.PlaySoundFX("complete_ryder", true, false);
        mSoundFXPlayer.signalAudioQueueComplete.AddListener(SoundsComplete);


    }

    public override void Execute(int aStep)
    {
        mLeadPup.rigidbody.velocity *= 0.9f;

        // At step 80 the flip gives way to the regular swim animation.
        if(aStep == 80)
        {
            mLeadPup.Animate("Swim", 0);
        }
    }

    public void SoundsComplete()
    {
        // Turns collisions between the character and obstacle layers back on before leaving.
        Physics.IgnoreLayerCollision(PawPatrol_Layers.CHARACTER_LAYER, PawPatrol_Layers.OBSTACLES_LAYER, false);

        mTransition.signalTransitionComplete.AddListener(transitionComplete);
        mTransition.TransitionOut();
    }


    private void transitionComplete(bool aTransitionIn)
    {
        PawPatrol_Globals.SwitchLevel("LevelComplete");
    }
}
