/*
 * A cattle car ground object. Constructor sets up and starts a looping Moo texture animation.
 * Landing on or running on the car plays the door sound, Moo, the car animation and a moo, on
 * about two rolls in three.
 */
using UnityEngine;
using System.Collections;

public class PawPatrol_CattleCar : PawPatrol_GroundObject 
{
	public Animation anim;
	public AnimatedTextureExtendedUV cowAnim;
	
	public 
	override void Constructor( Hashtable aObject )
	{
		base.Constructor( aObject );
		cowAnim.fps = 25;
		cowAnim.rowCount = 8;
		cowAnim.colCount = 5;		
		cowAnim.AddAnimation("Moo",0,0,40,true, string.Empty);
		cowAnim.PlayAnimation("Moo");
	}

	public override void LandedOn( Level aLevel ) 
	{
		DoAnimation( aLevel );
	}

	public override void RunOn( Level aLevel ) 
	{
		DoAnimation( aLevel );
	}

	void DoAnimation( Level aLevel )
	{
		// Random.Range(0, 100) gives 0 to 99; rolls of 67 to 99 return early, so 67 of the 100
		// values animate.
		if ( Random.Range( 0, 100 ) > 66 )
			return;
		aLevel.mSoundFXPlayer.PlaySoundFXOneShot("cattle_door", 0.5f );
		cowAnim.PlayAnimation("Moo");
		anim.Play();
		mSoundFXPlayer.PlaySoundFXOneShot("cow_moo", 0.5f );
	}
}
