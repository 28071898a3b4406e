/*
 * A ground object that, on its first landing or run, sets the Animator's Fall flag and grows the
 * projector's far clip plane linearly from 0 to 15 over 2 seconds, after a 0.5 second delay.
 */
using UnityEngine;
using System.Collections;

public class PawPatrol_DwtnTurbotAngel : PawPatrol_GroundObject 
{
	public Animator mAnim;
	public Projector angelShapeProjector;

	bool animDidPlay = false;

	public override void LandedOn( Level aLevel ) 
	{
		DoAnimation ();
	}
	public override void RunOn( Level aLevel ) 
	{
		DoAnimation ();
	}

	void DoAnimation()
	{
		// animDidPlay lets this run once per object.
		if ( animDidPlay )
			return;
		animDidPlay = true;
		mAnim.SetBool( "Fall", true );
		// ValueTo calls OnClipPlaneUpdate by name with each interpolated value, for example 7.5
		// halfway through the tween.
		iTween.ValueTo( gameObject, iTween.Hash( "from", 0, "to", 15, "time", 2.0f, "delay", 0.5f, "onupdatetarget", gameObject, "onupdate", "OnClipPlaneUpdate", "easetype", iTween.EaseType.linear));

		StartCoroutine( WaitToPlay() );
	}

	void OnClipPlaneUpdate( float newValue )
	{
		angelShapeProjector.farClipPlane = newValue;
	}

	System.Collections.IEnumerator WaitToPlay()
	{
		yield return new WaitForSeconds(0.0f);
	}


}
