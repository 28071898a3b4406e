/*
 * A snowball in the pile, frozen in place until the controller picks it up and later drops it.
 */
using UnityEngine;
using System.Collections;

public class RubbleMini_Snowball : PawPatrol_ClickableObject
{
    public Rigidbody mRigidBody;
    public Collider mCollider;

    public bool mIsBoulder;

    public override void Constructor(System.Collections.Hashtable aObject)
    {
        base.Constructor(aObject);
    }

    void Start()
    {
        // Freezing every axis of position and rotation holds the ball in the pile;
        // LoweringComplete clears these constraints when the ball is dropped.
        mRigidBody.constraints = RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
        // Moves the ball and its children onto the ignore-collisions layer, which the controller
        // keeps from colliding with characters.
        PawPatrol_Utils.SetLayerRecursively(gameObject, PawPatrol_Layers.IGNORE_COLLISIONS_LAYER);
    }

    void OnPress(bool isDown)
    {
    }
}
