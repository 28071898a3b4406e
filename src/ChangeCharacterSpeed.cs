using UnityEngine;

public class ChangeCharacterSpeed : CharacterInteractionTrigger
{
	public float mSpeedModifier = 1;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	#region CharacterInteractionTrigger overrides
	
	public override void DidCollideWithCharacter(LeadPup aLeadPup)
	{
		// The factor multiplies into the lead pup's speed cap, so each touch compounds. For
		// example, 0.5 applied twice leaves a quarter of the speed.
		aLeadPup.mMaxXVelocity *= mSpeedModifier;
	}
	
	#endregion
}
