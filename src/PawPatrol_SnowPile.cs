/*
 * Bursts a snow pile when the pup lands on or runs into it: the frost overlay shows at full alpha,
 * the snow particles play, and two sounds play through the level's sound player.
 */
using UnityEngine;

public class PawPatrol_SnowPile : PawPatrol_GroundObject
{
    public GameObject mFrostContainer;
    public ParticleSystem mSnowExplosion;

    public	override	void	LandedOn( Level aLevel ){
        Explode( aLevel );
    }
    public	override	void	RunOn( Level aLevel ){
        Explode( aLevel );
    }

    public void Explode( Level aLevel ){
        aLevel.mSoundFXPlayer.PlaySoundFXOneShot( "hit_snow", 0.5f );
        mFrostContainer.GetComponent<UIPanel>().enabled = true;
        mFrostContainer.GetComponent<UIPanel>().alpha = 1.0f;
        mSnowExplosion.Play();
        aLevel.mSoundFXPlayer.PlaySoundFX( "snowpile", false, false );
    }
}
