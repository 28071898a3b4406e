/*
 * Makes a seagull take off when the pup lands on or runs into it, then has it fly up and away,
 * stepped by Execute.
 */
using UnityEngine;

public class PawPatrol_Seagull : PawPatrol_GroundObject
{
    public Animation mSeagulAnim;
    bool mFlying;
    int mFlyingCount;

    public	override	void	LandedOn( Level aLevel ){
        FlyAway();
    }
    public	override	void	RunOn( Level aLevel ){
        FlyAway();
    }

    public void FlyAway(){
        mSoundFXPlayer.PlaySoundFX( "seagull", false, false );
        mFlying = true;
        mSeagulAnim.Play( "Takeoff" );
        mSeagulAnim[ "Takeoff" ].speed = 2;
        mFlyingCount = 0;
    }

    /// <summary>
    /// Counts calls after FlyAway. The 14th call switches to the Flying loop, and each later call
    /// moves the parent 0.06 left and 0.1 up, so after 24 calls it has moved 0.6 left and 1.0 up.
    /// </summary>
    public override void Execute(int aStep)
    {
        base.Execute(aStep);
        if( !mFlying )
            return;
        mFlyingCount++;
        if( mFlyingCount == 14 ){
            mSeagulAnim.Play( "Flying" );
            mSeagulAnim[ "Flying" ].speed = 2;
        }
        if( mFlyingCount > 14 ){
            transform.parent.position = new Vector3( transform.parent.position.x - 0.06f, transform.parent.position.y + 0.1f, transform.parent.position.z );
        }
    }
}
