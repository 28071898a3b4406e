using UnityEngine;

/// <summary>
/// A trigger volume that raises onTriggerEnter and onTriggerExit with (collider, this) for any
/// collider; the listeners do their own filtering. It needs no Start of its own.
/// </summary>
public class SimpleTrigger : UpdateableBehaviour
{
	public delegate void TriggerDelegate(Collider aCollider, SimpleTrigger aTrigger);

	public event TriggerDelegate onTriggerEnter;
	public event TriggerDelegate onTriggerExit;

	#region MonoBehaviour

	void OnTriggerEnter(Collider aCollider)
	{
		if(onTriggerEnter != null)
			onTriggerEnter(aCollider, this);
	}

	void OnTriggerExit(Collider aCollider)
	{
		if(onTriggerExit != null)
			onTriggerExit(aCollider, this);
	}

	#endregion
}
