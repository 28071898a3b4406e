/*
 * Knocks over a pair of cones when the pup lands on or runs into them: both animators get Fall set
 * and a one-shot sound plays on every call.
 */
using UnityEngine;

public class PawPatrol_HazardCones : PawPatrol_GroundObject
{
    public Animator mAnimatorA;
    public Animator mAnimatorB;

    public	override	void	LandedOn( Level aLevel ){
        DoAnimation();
    }
    public	override	void	RunOn( Level aLevel ){
        DoAnimation();
    }

    void DoAnimation()
    {
        mAnimatorA.SetBool( "Fall", true );
        mAnimatorB.SetBool( "Fall", true );
        mSoundFXPlayer.PlaySoundFXOneShot( "bucket", 0.5f );
    }
}
