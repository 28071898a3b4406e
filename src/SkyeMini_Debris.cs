/*
 * Debris piece that the helicopter carries; at start it frees all rigidbody constraints, sets drag
 * to 5 and moves itself onto the layer the controller keeps from colliding with the character
 * layer.
 */
using UnityEngine;
using System.Collections;

public class SkyeMini_Debris : PawPatrol_ClickableObject
{
	public Rigidbody mRigidBody;
	public Collider mCollider;
	
	public bool mIsBoulder;
	
	
	// Use this for initialization
	public override void Constructor(Hashtable aObject)
	{
		base.Constructor(aObject);
	}
	
	void Start ()
	{
		mRigidBody.constraints = 0;
		mRigidBody.drag = 5;
		
		PawPatrol_Utils.SetLayerRecursively(gameObject, PawPatrol_Layers.IGNORE_COLLISIONS_LAYER);
	
	}
	
	void OnPress(bool isDown)
	{
		if (isDown == true)
		{

		}
	}
	
}
