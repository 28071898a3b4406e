using UnityEngine;
using System.Collections;

/// <summary>
/// Base for the states a StateController runs.
/// </summary>
public class UpdateableState : ScriptableObject
{
	#region Custom Methods

	public virtual void Constructor(Hashtable aObject)
	{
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
