using UnityEngine;

public class SupportPupPassedTrigger : GameplayTrigger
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
	/// Empty override: entering this trigger leaves the level unchanged.
	/// </summary>
	public override void CharacterDidEnterTrigger(Level aLevel)
	{
	}
	
	#endregion

}
