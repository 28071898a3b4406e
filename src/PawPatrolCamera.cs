using UnityEngine;

/// <summary>
/// Follows the tracked transform, keeping the offset it had from the first target it was given.
/// Snaps by default; after StartEasing each frame covers 5% of the remaining gap.
/// </summary>
public class PawPatrolCamera : MonoBehaviour
{
	#region Members
	private Transform mTracking;
	private const float EASING_VALUE = 0.05f;
	private bool mEasing = false;
	private bool mHasOffset = false;
	private Vector3 mOffset;
	#endregion

	#region Methods
	/// <summary>
	/// A later target keeps the first target's offset, so switching targets keeps the framing.
	/// </summary>
	public void SetTrackingTarget(Transform aTracking)
	{
		if(!mHasOffset && aTracking != null)
		{
			mOffset = transform.position - aTracking.position;
			mHasOffset = true;
		}
		mTracking = aTracking;
	}

	public void StartEasing()
	{
		mEasing = true;
	}

	void LateUpdate()
	{
		if(mTracking == null)
			return;

		Vector3 lTarget = mTracking.position + mOffset;
		transform.position = mEasing ? Vector3.Lerp(transform.position, lTarget, EASING_VALUE) : lTarget;
	}
	#endregion
}
