/*
 * A ground object that plays the snow Fall animation, an explosion and a sound whenever it is
 * landed or run on.
 */
using UnityEngine;

public class PawPatrol_Avalanche : PawPatrol_GroundObject {
	
	public ParticleSystem mSnowExplosion;
	public Animation mSnowAnim;

	public override void LandedOn( Level aLevel ) 
	{
		Explode( aLevel );
	}
	public override void RunOn( Level aLevel ) 
	{
		Explode( aLevel );
	}
	
	public void Explode( Level aLevel )
	{
		mSnowAnim.Play("Fall");
		// The speed is set after Play; 2 runs Fall at twice its normal rate.
		mSnowAnim["Fall"].speed = 2;
		mSnowExplosion.Play();
		aLevel.mSoundFXPlayer.PlaySoundFX("avalanche",false, false);
	}
}
