using UnityEngine;

public class SupportPupMissedTrigger : GameplayTrigger
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	#region GameplayTrigger overrides
	
	/// <summary>
	/// Intentionally empty: placing this trigger in a level has no gameplay effect.
	/// </summary>
	public override void CharacterDidEnterTrigger(Level aLevel)
	{
	}
	
	#endregion

}
