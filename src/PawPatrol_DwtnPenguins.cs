/*
 * A ground object that plays six penguin Animator states whenever the pup lands on or runs on it.
 */
using System.Collections;
using UnityEngine;

public class PawPatrol_DwtnPenguins : PawPatrol_GroundObject 
{

	public Animator mPenguin1;
	public Animator mPenguin2;
	public Animator mPenguin3;
	public Animator mPenguin4;
	public Animator mPenguin5;
	public Animator mPenguin6;
	private bool animDidPlay = false;

	/// <summary>
	/// Landing and running on the object both trigger the same animation.
	/// </summary>
	public override void LandedOn(Level aLevel)
	{
		DoAnimation();	
	}
	
	public override void RunOn(Level aLevel)
	{
		DoAnimation();
	}
	
	/// <summary>
	/// Nothing here checks whether the penguins already played, so each LandedOn or RunOn call
	/// calls Play on all six again.
	/// </summary>
	private void DoAnimation()
	{
	
		mPenguin1.Play("Penguin_1");
		mPenguin2.Play("Penguin_2");
		mPenguin3.Play("Penguin_3");
		mPenguin4.Play("Penguin_4");
		mPenguin5.Play("Penguin_5");
		mPenguin6.Play("Penguin_6");
		StartCoroutine(WaitToPlay());
	}

	IEnumerator WaitToPlay()
	{
		yield return new WaitForSeconds(0.0f);
	}


}
