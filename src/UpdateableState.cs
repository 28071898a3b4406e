using UnityEngine;
using System.Collections;

/// <summary>
/// Base for the states a StateController runs. The short fields are the shared scene references
/// many states use, taken from the table by the same keys as GameplayState's fields; a missing key
/// or another type leaves the field null.
/// </summary>
public class UpdateableState : ScriptableObject
{
	// "leadPup", "soundFX", "transition" and "camera".
	protected LeadPup mq;
	protected PawPatrol_SoundFXPlayer ms;
	protected PawPatrol_Transition mt;
	protected PawPatrolCamera mp;

	#region Custom Methods

	public virtual void Constructor(Hashtable aObject)
	{
		mq = aObject["leadPup"] as LeadPup;
		ms = aObject["soundFX"] as PawPatrol_SoundFXPlayer;
		mt = aObject["transition"] as PawPatrol_Transition;
		mp = aObject["camera"] as PawPatrolCamera;
	}

	public virtual void Enter()
	{
	}

	public virtual void Execute(int aStep)
	{
	}

	public virtual void Exit()
	{
	}

	#endregion
}
