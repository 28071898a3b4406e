/*
 * Aims the water cannon at boulders the player touches and tracks segment completion, one step per
 * Execute. Each step reads a single pointer, which is the first touch or else the held left mouse
 * button, and raycasts it into the buildings layer. On a boulder it pushes the boulder, turns the
 * sprayer head and rotation reference toward it and sets the spray length from the distance; any
 * other outcome sets the target scale to 0. UpdateScale then runs every step, and once the current
 * segment reports complete the controller is told to close the pack. A count of steps without
 * input drives a repeating hint.
 */
using UnityEngine;

public class MarshallMini_SprayingWater : MarshallMini_State
{
    /// <summary>
    /// Consecutive Execute steps with no touch and no held mouse button; it is reset on Enter and
    /// whenever input appears.
    /// </summary>
    private int noInputFrames;
    private static bool mHadInput = false;

    public override void Enter()
    {
        base.Enter();
        Time.timeScale = 1.0f;
        noInputFrames = 0;
        mLeadPup.Animate("Title_Screen_Idle", 0.0f);
    }

    public override void Execute(int aStep)
    {
        base.Execute(aStep);

        Vector2 aInputPosition = Vector2.zero;
        Vector3 aTarget;
        bool aHasInput = false;

        // Touch takes priority over the mouse, and only the first touch is used, so a second
        // finger is ignored.
        if (Input.touches.Length > 0)
        {
            aInputPosition = Input.GetTouch(0).position;
            aHasInput = true;
        }
        else if (Input.GetMouseButton(0))
        {
            aInputPosition = Input.mousePosition;
            aHasInput = true;
        }

        if (aHasInput)
        {
            noInputFrames = 0;
            RaycastHit aHit;
            Ray aRay = Camera.main.ScreenPointToRay(aInputPosition);
            // The mask 1 << layer limits the ray to the buildings layer, so boulders must sit on
            // that layer to be hit at all.
            if (Physics.Raycast(aRay, out aHit, Mathf.Infinity, 1 << PawPatrol_Layers.BUILDINGS_LAYER))
            {
                MarshallMini_Boulder aBoulder = aHit.collider.gameObject.GetComponent<MarshallMini_Boulder>();
                if (aBoulder != null)
                {
                    aTarget = aBoulder.transform.position + new Vector3(0, 0.3f, 0);
                    // Turning off collision between this boulder and the front wall stop lets the
                    // push carry it past that wall; the setting stays in place after this step.
                    Physics.IgnoreCollision(aBoulder.collider, mMarshallMiniController.mFrontWallStop, true);
                    Vector3 aPush = aBoulder.transform.position - mMarshallMiniController.mWaterCanon.mRotationRef.transform.position;
                    // The push is half the vector from the cannon's rotation reference to the
                    // boulder, applied as a velocity change, so farther boulders are pushed
                    // harder: a boulder 4 units away gains 2 units/s.
                    aBoulder.rigidbody.AddForce(aPush * 0.5f, ForceMode.VelocityChange);

                    float aDeltaX = mMarshallMiniController.mWaterCanon.mSprayerHead.transform.position.x - aTarget.x;
                    float aDeltaY = mMarshallMiniController.mWaterCanon.mSprayerHead.transform.position.y - aTarget.y;
                    float aDeltaZ = mMarshallMiniController.mWaterCanon.mSprayerHead.transform.position.z - aTarget.z;
                    float aElevation = Mathf.Atan2(aDeltaY, aDeltaX) * Mathf.Rad2Deg;
                    float aHeading = Mathf.Atan2(aDeltaZ, aDeltaX) * Mathf.Rad2Deg;
                    // Heading is the angle of the sprayer-to-target offset in the x–z plane; it is
                    // written into the head's local x angle with 105 degrees subtracted.
                    mMarshallMiniController.mWaterCanon.mSprayerHead.transform.localEulerAngles = new Vector3(aHeading - 105, 0, 0);

                    aDeltaX = mMarshallMiniController.mWaterCanon.mRotationRef.transform.position.x - aTarget.x;
                    aDeltaY = mMarshallMiniController.mWaterCanon.mRotationRef.transform.position.y - aTarget.y;
                    aDeltaZ = mMarshallMiniController.mWaterCanon.mRotationRef.transform.position.z - aTarget.z;
                    aElevation = Mathf.Atan2(aDeltaZ, aDeltaY) * Mathf.Rad2Deg;
                    aHeading = Mathf.Atan2(aDeltaZ, aDeltaX) * Mathf.Rad2Deg;
                    // This angle is taken in the z–y plane from the rotation reference, and the
                    // reference's local z angle becomes 460 minus it.
                    mMarshallMiniController.mWaterCanon.mRotationRef.transform.localEulerAngles = new Vector3(0, 0, 460 - aElevation);

                    float aDistance = Vector3.Distance(mMarshallMiniController.mWaterCanon.mRotationRef.transform.position, aTarget);
                    // Spray length is half the distance less 0.3: a boulder 5 units from the
                    // rotation reference gives 5 / 2 - 0.3 = 2.2.
                    mMarshallMiniController.mWaterCanon.SetTargetScale(aDistance / 2 - 0.3f);
                }
                else
                {
                    mMarshallMiniController.mWaterCanon.SetTargetScale(0);
                }
            }
            else
            {
                mMarshallMiniController.mWaterCanon.SetTargetScale(0);
            }
        }
        else
        {
            noInputFrames++;
            // After 600 consecutive steps without input the hint plays and the count restarts, so
            // the hint repeats every 600 idle steps.
            if (noInputFrames == 600)
            {
                mSoundFXPlayer.PlaySoundFX("hint", true, false);
                noInputFrames = 0;
            }
            mMarshallMiniController.mWaterCanon.SetTargetScale(0);
        }

        // Runs on every step after the target scale was chosen, so the spray shrinks toward 0
        // whenever input stops or misses a boulder.
        mMarshallMiniController.mWaterCanon.UpdateScale();

        if (mMarshallMiniController.mCurrentLevelSegment.CheckComplete())
        {
            // The segment-complete sound is skipped on the last segment; pack closing is entered
            // either way.
            if (!mMarshallMiniController.mCurrentLevelSegment.mLastSegment)
            {
                mSoundFXPlayer.PlaySoundFX("segment_complete", true, false);
            }
            mMarshallMiniController.EnterPackClosing();
        }
    }

    public override void Exit()
    {
    }
}
