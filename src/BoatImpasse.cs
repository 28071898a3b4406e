/*
 * Runs a water impasse that plays out in one of two ways, set by the lead pup. With Zuma leading,
 * Rocky works a crane that lowers and then raises a raft. With any other lead pup, Zuma swims a
 * raft that carries the lead pup across. Constructor hides the objects of the variant not in use,
 * NotifyTriggerEnter arms the impasse and registers it with the gameplay controller, and
 * SupportPupButtonPressed starts the first animation. AnimatingExecute then fires the later
 * actions at fixed step numbers and hands control back through ResumeGameplay, stopping the
 * looping gears or swim sound on the way.
 */
using System.Collections;
using UnityEngine;

public class BoatImpasse : PawPatrol_Impasse {
    // Crane animations
    public Animation mCraneAnim;
    public Animation mCraneRaftAnim;
    public GameObject mCrate;
    public GameObject mZumaCatch;
    public Animation mCraneControl;

    // Rocky and Zuma Animations
    public Animation mRockyAnim;
    public Animation mZumaAnim;
    public Animation mZumaClaw;

    // Raft animation
    public Animation mRaft;
    public GameObject mRockyCatch;

    // raft collider
    public GameObject mRaftCollider;
    Vector3 mRaftColliderOffset;

    /// <summary>
    /// Looping swim sound started by the support button press in the raft variant and stopped at
    /// step 240.
    /// </summary>
    AudioSource mSwimmingSound;
    public ImpasseTrigger mRockyMissedTrigger;
    AudioSource mGearsAudioClip;

    #region initialization
    /// <summary>
    /// Hides the unused variant's objects by moving them to the NO_RENDER layer before the base
    /// constructor runs. In the raft variant it also installs the Rocky missed trigger and destroys
    /// the Zuma catch object outright.
    /// </summary>
    public override void Constructor( Hashtable aObject){
        if( PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Zuma ){
            PawPatrol_Utils.SetLayerRecursively( mZumaAnim.gameObject, PawPatrol_Layers.NO_RENDER );
            PawPatrol_Utils.SetLayerRecursively( mRaft.gameObject, PawPatrol_Layers.NO_RENDER );
        }
        else{
            missedTrigger = mRockyMissedTrigger;
            PawPatrol_Utils.SetLayerRecursively( mRockyAnim.gameObject, PawPatrol_Layers.NO_RENDER );
            PawPatrol_Utils.SetLayerRecursively( mCraneAnim.gameObject, PawPatrol_Layers.NO_RENDER );
            PawPatrol_Utils.SetLayerRecursively( mCraneRaftAnim.gameObject, PawPatrol_Layers.NO_RENDER );
            PawPatrol_Utils.SetLayerRecursively( mCraneControl.gameObject, PawPatrol_Layers.NO_RENDER );
            Destroy( mZumaCatch );
        }

        base.Constructor( aObject  );
    }
    #endregion

    #region animating events
    /// <summary>
    /// Each action is tied to one exact step value, so it fires only on the call that passes that
    /// value; steps in between do nothing here.
    /// </summary>
    public override void AnimatingExecute(int aStep){
        if( PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Zuma ){
            if( aStep == 45 ){
                mCraneControl.Play( "Switch_Left" );
            }
            if( aStep == 120 ){
                mLeadPup.DoScriptedForwardJump();
                mRockyAnim.Play( "Impasse_Idle_2" );
                mRockyAnim[ "Impasse_Idle_2" ].speed = 2;
            }
            if( aStep == 195 ){
                mCraneAnim.Play( "Raise_Raft" );
                mCraneAnim[ "Raise_Raft" ].speed = 2;
                mSoundFXPlayer.PlaySoundFXOneShot( "crane", 0.5f );
                mCraneRaftAnim.Play( "Raise_Raft" );
                mCraneRaftAnim[ "Raise_Raft" ].speed = 2;
                // The mask clears only the Y-position bit from FreezeAll, so the pup can move only
                // up and down while the crane lifts the raft.
                mLeadPup.rigidbody.constraints = RigidbodyConstraints.FreezeAll & ~(RigidbodyConstraints.FreezePositionY);
            }
            if( aStep == 250 ){
                Destroy( mZumaCatch );
            }
            if( aStep == 300 ){
                // Puts back the run constraints, with rotation and Z position frozen, so the pup
                // can move in X and Y again before it jumps off.
                mLeadPup.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ;
                ResumeGameplay();
                mLeadPup.Command( "forwardjump" );
                if( mGearsAudioClip )
                    mGearsAudioClip.Stop();
            }
        }
        else{
            if( aStep == 45 ){
                mLeadPup.DoScriptedForwardJump();
            }
            if( aStep == 140 ){
                // The body is put to sleep and parented to the raft's parent, so the pup rides
                // along with the Move_Raft_2 animation instead of being simulated on its own.
                mLeadPup.rigidbody.Sleep();
                mLeadPup.transform.parent = mRaftCollider.transform.parent;
                PawPatrol_Utils.SetLayerRecursively( mRockyCatch, PawPatrol_Layers.NO_RENDER );
                mRaft.Play( "Move_Raft_2" );
                mRaft[ "Move_Raft_2" ].speed = 2;
                mZumaAnim.Play( "Move_Raft_2" );
                mZumaAnim[ "Move_Raft_2" ].speed = 2;
            }
            if( aStep == 240 ){
                // Unparenting and waking the body come before the jump command, so the pup moves
                // under physics again from where the raft left it.
                mLeadPup.transform.parent = null;
                mLeadPup.rigidbody.WakeUp();
                ResumeGameplay();
                mSwimmingSound.loop = false;
                mSwimmingSound.Stop();
                mSwimmingSound = null;
                ResumeGameplay();
                mLeadPup.Command( "forwardjump" );
            }
        }
    }
    #endregion

    #region gamplay events
    /// <summary>
    /// Entering the trigger arms the impasse; only once _impasseState is Active does a support
    /// button press start any animation.
    /// </summary>
    protected override void NotifyTriggerEnter(Collider aCollider, SimpleTrigger s)
    {
        mSoundFXPlayer.PlaySoundFX( "support_pup_warning", true, false );
        _impasseState = ImpasseState.Active; 
        mGameplayController.SupportPupNotify();
        mGameplayController.mActiveImpasse = this;
    }

    public override void SupportPupButtonPressed()
    {
        // A press before the trigger is entered starts nothing here, but
        // base.SupportPupButtonPressed below still runs for every press.
        if( _impasseState == ImpasseState.Active ){
            if( PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Zuma ){
                mZumaClaw.Play( "Switch_Left" );
                mZumaClaw[ "Switch_Left" ].speed = 2;
                mCraneAnim.Play( "Lower_Raft" );
                mCraneAnim[ "Lower_Raft" ].speed = 2;
                mCraneRaftAnim.Play( "Lower_Raft" );
                mCraneRaftAnim[ "Lower_Raft" ].speed = 2;
                // The returned source is kept so step 300 can stop the looping gears sound; the
                // null check covers a call that hands back no source.
                mGearsAudioClip = mSoundFXPlayer.PlaySoundFXOneShot( "gears", 0.5f );
                if( mGearsAudioClip )
                    mGearsAudioClip.loop = true;
            }
            else{
                mSwimmingSound = mSoundFXPlayer.PlaySoundFXOneShot( "swim", 0.5f );
                mSwimmingSound.loop = true;
                mRaft.Play( "Move_Raft_1" );
                mRaft[ "Move_Raft_1" ].speed = 2;
                mZumaAnim.Play( "Move_Raft_1" );
                mZumaAnim[ "Move_Raft_1" ].speed = 2;
            }
        }
        base.SupportPupButtonPressed();
    }
    #endregion
}
