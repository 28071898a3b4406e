using UnityEngine;
using System.Collections;

/// <summary>
/// Base behaviour with engine hooks (Awake runs OnAwake, Start runs OnStart) and a life cycle its
/// owner drives: Constructor, Enter, Execute once per owner step, Exit. It never steps itself, so a
/// subclass pulled by its owner is stepped once per step only.
/// </summary>
public class UpdateableBehaviour : MonoBehaviour
{
	#region MonoBehaviour

	// A subclass that declares its own Awake or Start hides these, as the engine calls only one.
	void Awake()
	{
		OnAwake();
	}

	void Start()
	{
		OnStart();
	}

	#endregion

	#region Custom Methods

	protected virtual void OnAwake()
	{
	}

	protected virtual void OnStart()
	{
	}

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
