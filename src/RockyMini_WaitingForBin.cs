/*
 * Waits for the player to tap a bin while an object is held, and starts the walk to that bin when
 * the bin's recycle flag matches the held object's. Each Execute step damps the lead pup's
 * velocity and reads the first touch or, failing that, the held left mouse button. It then casts a
 * ray from the main camera that can hit the buildings layer only.
 */
using UnityEngine;

public class RockyMini_WaitingForBin : RockyMini_State
{
    private bool mFoundObject;
    private int mFoundFrameCount;
    private Ray ray;

    public RockyMini_WaitingForBin()
    {

    }

    public override void Enter()
    {
        base.Enter();
        Time.timeScale = 1;
        mLeadPup.Animate("Idle", 0);
        mFoundObject = false;
    }

    public override void Execute(int aStep)
    {
        base.Execute(aStep);

        // Multiplying by 0.9 each step lets leftover motion die out: a speed of 10 becomes 9, then
        // 8.1.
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
        // With no input, the intro_5 prompt is replayed whenever aStep is a multiple of 600, step
        // 0 included.
        if (checkForObject)
        {
            fingerPosition = Camera.main.ScreenToWorldPoint(new Vector3(position.x, position.y, -Camera.main.transform.position.z - 1.8f));
            ray = Camera.main.ScreenPointToRay(position);
        }
        else if (aStep % 600 == 0)
            mSoundFXPlayer.PlaySoundFX("intro_5", false, false);

        RaycastHit hit;
        if (checkForObject)
        {
            // 1 << BUILDINGS_LAYER is a one-bit mask, so only colliders on that layer count. A bin
            // with the wrong recycle flag plays the wrong sound, and a hit with no bin plays the
            // hint.
            if(Physics.Raycast(ray, out hit, Mathf.Infinity, 1 << PawPatrol_Layers.BUILDINGS_LAYER))
            {
                RockyMini_Bin bin = hit.collider.gameObject.GetComponent<RockyMini_Bin>();
                if(bin != null)
                {
                    if(bin.mIsRecyle == mRockyMiniController.mCurrentObject.mIsRecycle)
                    {
                        mRockyMiniController.mCurrentBin = bin;
                        mRockyMiniController.EnterWalkingToBin();
                    }
                    else
                        mSoundFXPlayer.PlaySoundFX("wrong", false, true);
                }
                else
                {
                    mSoundFXPlayer.PlaySoundFX("hint", false, false);
                }
            }
        }
    }

    public override void Exit()
    {

    }
}
