/*
 * Plays the completion sounds, particles and bucket raise, and spins the bulldozer until the
 * sounds finish; it then transitions out and loads the "LevelComplete" scene.
 */
using UnityEngine;

public class RubbleMini_GameCompleted : RubbleMini_State
{
    public override void Enter()
    {
        // The listener is registered before the clips are queued, so the end of the queue is
        // caught.
        mSoundFX.signalAudioQueueComplete.AddListener(SoundsComplete);
        mSoundFX.PlaySoundFX("complete", false, true);
        mSoundFX.PlaySoundFX("complete_2", true, false);
        mSoundFX.PlaySoundFX("complete_ryder", true, false);
        
        mRubbleMiniController.mCompleteParticles.Play();
        mBulldozer.PlayAnimation("Raise_Front");
    }

    public override void Execute(int aStep)
    {
        // Adds 2 degrees of yaw per step, a full turn every 180 steps; crossing the facing
        // threshold makes the bulldozer swap animation variants.
        mBulldozer.transform.rotation = Quaternion.Euler(mBulldozer.transform.eulerAngles.x, mBulldozer.transform.eulerAngles.y + 2, mBulldozer.transform.eulerAngles.z);
    }
    
    public void SoundsComplete()
    {
        // Collision between characters and obstacles is switched back on before the level is left.
        Physics.IgnoreLayerCollision(PawPatrol_Layers.CHARACTER_LAYER, PawPatrol_Layers.OBSTACLES_LAYER, false);

        mTransition.signalTransitionComplete.AddListener(transitionComplete);
        mTransition.TransitionOut();    
    }

    void transitionComplete(bool aTransitionIn)
    {
        PawPatrol_Globals.SwitchLevel("LevelComplete");
    }
}
