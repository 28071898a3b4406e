/*
 * Keeps a boulder frozen until Hit drops its health to zero and EnablePhysics frees its rigidbody.
 * WashedAway notifies the level segment, and a boulder also counts as washed away once its z falls
 * below -1.5.
 */
using System.Collections;
using UnityEngine;

public class MarshallMini_Boulder : UpdateableBehaviour
{
	public Rigidbody 						mRigidBody;
	public Collider							mCollider;

	private MarshallMini_LevelSegment 		mLevelSegment;
	private PawPatrol_SoundFXPlayer			mSoundFXPlayer;

	private bool isWashedAway;
	public int mHealth = 20;

	public override void Constructor(Hashtable aObject)
	{
		
		PawPatrol_Utils.SetLayerRecursively(gameObject, PawPatrol_Layers.BUILDINGS_LAYER);
		mLevelSegment = (MarshallMini_LevelSegment) (aObject["level_segment"]);
		mSoundFXPlayer = aObject["soundFX"] as PawPatrol_SoundFXPlayer;

		tag = "Boulder";

		mRigidBody.constraints = RigidbodyConstraints.FreezeAll;
	}

	public void EnablePhysics()
	{
		mRigidBody.constraints = RigidbodyConstraints.None;
	}

	public void WashedAway()
    {
		isWashedAway = true;
		mLevelSegment.BoulderWashedAway();
    }

    public void Hit()
    {
		Debug.Log("Hit");
		// Starting from 20, the twentieth Hit reaches zero and releases the constraints.
		mHealth--;

		if(mHealth <= 0)
        {
			EnablePhysics();
        }
    }

    public bool GetIsWashedAway()
    {
		return isWashedAway || transform.position.z < -1.5f;
    }
}
