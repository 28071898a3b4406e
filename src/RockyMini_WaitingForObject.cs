/*
 * Waits for the player to pick an object to collect, then sends the lead pup to it. Enter closes
 * the claw and idles the pup. Each Execute step damps velocity, reads the first touch or the held
 * left mouse button, and raycasts from the main camera against the buildings layer only.
 */
using UnityEngine;

public class RockyMini_WaitingForObject : RockyMini_State
{
    private bool mFoundObject;
    private int mFoundFrameCount;
    private RockyMini_Object mDraggingObject;
    private RockyMini_Object mDraggingObject_Ghost;

    private Ray ray;

    public RockyMini_WaitingForObject()
    {

    }

    public override void Enter()
    {
        base.Enter();
        Time.timeScale = 1;
        mLeadPup.Animate("Idle", 0);
        mRockyMiniController.mClawAnimation.Play("Closed");
        mFoundObject = false;
    }

    public override void Execute(int aStep)
    {
        base.Execute(aStep);

        mLeadPup.rigidbody.velocity *= 0.9f;

        Vector2 position = Vector2.zero;

        bool checkForObject = false;
        // A touch takes priority, so the mouse is read only when no finger is down.
        if (Input.touches.Length > 0)
        {
            position = Input.GetTouch(0).position;
            checkForObject = true;
        }
        else if (Input.GetMouseButton(0))
        {
            position = Input.mousePosition;
            checkForObject = true;
        }

        Vector3 fingerPosition = Vector3.zero;
        // With no input, the intro_3 prompt is replayed whenever aStep is a multiple of 600, step
        // 0 included.
        if (checkForObject)
        {
            fingerPosition = Camera.main.ScreenToWorldPoint(new Vector3(position.x, position.y, -Camera.main.transform.position.z - 1.9f));
            ray = Camera.main.ScreenPointToRay(position);
        }
        else if (aStep % 600 == 0)
            mSoundFXPlayer.PlaySoundFX("intro_3", false, false);

        RaycastHit hit;
        if (checkForObject)
        {
            if(Physics.Raycast(ray, out hit, Mathf.Infinity, 1 << PawPatrol_Layers.BUILDINGS_LAYER))
            {
                RockyMini_Object item = hit.collider.gameObject.GetComponent<RockyMini_Object>();
                // Collected objects and hits without a RockyMini_Object are ignored without a
                // sound. The current object must be set before EnterWalkingToObject, because that
                // state's Enter reads it for its target.
                if(item != null && !item.mCollected)
                {
                    mFoundFrameCount = 0;
                    mDraggingObject = item;

                    mRockyMiniController.mCurrentObject = item;
                    item.mItemLocation.CurrentItemGrabbed();
                    mRockyMiniController.EnterWalkingToObject();
                }     
            }
        }
    }

    public override void Exit()
    {

    }
}
