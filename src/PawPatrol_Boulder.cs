/*
 * Counts hits down from mHealth. At zero it releases the rigidbody's constraints, zeroes the
 * rotation and pushes the boulder with a random upward and fixed backward acceleration.
 */
using UnityEngine;

public class PawPatrol_Boulder : UpdateableBehaviour {
	
	public Rigidbody mRigidBody;
	public Collider mCollider;
	
	//Health
	public int mHealth = 20;
	
	public void EnablePhysics()
	{
		mRigidBody.constraints = RigidbodyConstraints.None;
			
		//Rotate Object to Goal Rotation
		transform.eulerAngles = Vector3.Lerp(transform.eulerAngles, new Vector3(0, 0, 0), 2.8f);
		rigidbody.AddForce(new Vector3(Random.Range(0, 0), Random.Range(0, 5), -8), ForceMode.Acceleration);
	}
	
	public void Hit()
	{
		mHealth--;
		if(mHealth <=0)
		{
			EnablePhysics();
		}
	}
}
