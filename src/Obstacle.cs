/*
 * Moves its game object onto the obstacles layer when started and offers an empty overridable
 * StoppedPup hook.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour
{
	public float mDistThreshold = 1.2f;

	void Start () 
	{
		OnStart();
	}
	
	protected void OnStart ()
	{
		gameObject.layer = PawPatrol_Layers.OBSTACLES_LAYER;
	}

	public virtual void StoppedPup()
	{

	}
}
