/*
 * Splashes when the pup lands in or runs through the puddle: particles play, a sound plays through
 * the level's sound player, and twenty droplet copies are added under the HUD on every call.
 */
using UnityEngine;

public class PawPatrol_Puddle : PawPatrol_GroundObject
{
    public ParticleSystem mParticles;
    public GameObject mHud;
    public GameObject mDroplet;

    public	override	void	LandedOn( Level aLevel ){
        Splash( aLevel );
    }
    public	override	void	RunOn( Level aLevel ){
        Splash( aLevel );
    }

    public void Splash( Level aLevel ){
        mParticles.Play();
        aLevel.mSoundFXPlayer.PlaySoundFXOneShot( "puddle", 0.5f );
        for( int i = 0; i < 20; i++ ) {
            NGUITools.AddChild( mHud, mDroplet );
        }
    }
}
