using UnityEngine;

/// <summary>
/// Base for triggers that act directly on the lead pup when it touches them.
/// </summary>
public abstract class CharacterInteractionTrigger : SimpleTrigger
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	#region Custom Methods

	public abstract void DidCollideWithCharacter(LeadPup aLeadPup);

	#endregion
}
