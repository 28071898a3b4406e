using UnityEngine;

public class SkyeMini_Camera : MonoBehaviour
{
    public int mXOffset = 3;		// maintain x distance between helicopter and camera
	public float mMaxY;				// top of camera tracking
	public float mMinY; 			// bottom of camera tracking 
	public float mPlayerMaxY; 		// top elevation of player
	public float mPlayerMinY; 		// bottom elevation of player
	private bool _followingTarget = true;
	private float _easingValue = 0.05f;
	private bool _easing = false;
	public Transform mTracking;	
	
	void Update()
	{
		TrackTarget();

	}
	
	private void TrackTarget()
	{
		if (mTracking != null)
		{
			float playerTrackingRange = mPlayerMaxY - mPlayerMinY;
			float nPlayerY = mTracking.position.y;
			
			if (nPlayerY > mPlayerMaxY)
			{
				nPlayerY = mPlayerMaxY;
			}
			else if (nPlayerY < mPlayerMinY)
			{
				nPlayerY = mPlayerMinY;
			}
			
			// find tracking offset percentage
			float nOffset = (nPlayerY - mPlayerMinY) / playerTrackingRange;
			
			float x, y;
			
			x = (_easing == true) ? Mathf.Lerp(transform.position.x, mTracking.position.x + mXOffset, _easingValue) : mTracking.position.x + mXOffset;
			// When easing, y lerps from the camera's x, not its y.
			y = (_easing == true) ? Mathf.Lerp(transform.position.x, Mathf.Lerp(mMinY, mMaxY, nOffset), _easingValue) : Mathf.Lerp(mMinY, mMaxY, nOffset);
			
			// The camera sits 4 units above the tracked height, mapped onto mMinY..mMaxY, and shares the target's z.
			transform.position = new Vector3(x, y + 4, mTracking.position.z);

		}
	}
}
