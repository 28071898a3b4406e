/*
 * Runs TrackTarget every frame and does nothing while mTracking is null.
 */
using UnityEngine;

/// <summary>
/// Follows mTracking, optionally easing, keeping the camera mXOffset to the side of the target and
/// 4 units above its height mapped from mPlayerMinY..mPlayerMaxY onto mMinY..mMaxY.
/// </summary>
public class RubbleMini_Camera : MonoBehaviour
{
	public float mMaxY;
	public float mMinY;
    public Transform mTracking;
	public float mPlayerMaxY;
	public float mPlayerMinY;
    public int mXOffset = 3;
    bool _followingTarget = true;
    
    bool _easing = false;
    float _easingValue = 0.05f;

    void Update()
    {
        TrackTarget();
    }

    void TrackTarget()
    {
        if ( mTracking != null )
        {
            // mPlayerMaxY must exceed mPlayerMinY, since their difference divides the clamped
            // height.
            float aPlayableYSize = mPlayerMaxY - mPlayerMinY;
            float aTargetY = mTracking.position.y;
            if ( aTargetY > mPlayerMaxY )
            {
                aTargetY = mPlayerMaxY;
            }

            if ( aTargetY < mPlayerMinY )
            {
                aTargetY = mPlayerMinY;
            }

            // The clamped height becomes a 0..1 fraction: with a player range of 0..10 and a
            // target at 15, clamping gives 10 and the fraction 1, so the camera sits at mMaxY plus
            // 4.
            float aFinalTargetY = (aTargetY - mPlayerMinY) / aPlayableYSize;

            float aXPos;
            // With easing, each frame covers 5% of the remaining gap instead of snapping.
            if ( _easing )
                aXPos = Mathf.Lerp(transform.position.x, mTracking.position.x + mXOffset, _easingValue);
            else
                aXPos = mTracking.position.x + mXOffset;

            float aYPos;
            if ( _easing )
                aYPos = Mathf.Lerp(transform.position.y, Mathf.Lerp(mMinY, mMaxY, aFinalTargetY), _easingValue);
            else
                aYPos = Mathf.Lerp(mMinY, mMaxY, aFinalTargetY);

            // Z is copied straight from the target, with no easing.
            transform.position = new Vector3(
                aXPos,
                aYPos + 4.0f,
                mTracking.position.z);
        }
    }
}
