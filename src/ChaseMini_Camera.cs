using UnityEngine;
/// <summary>
/// Chase mini_ camera.
/// </summary>
public class ChaseMini_Camera : MonoBehaviour 
{
	/// <summary>
	/// The m destination.
	/// </summary>
	public 	GameObject 	mDestination;
	/// <summary>
	/// The m time modifer.
	/// </summary>
	public	float		mTimeModifer = 5;
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update ()
	{
		if(mDestination != null)
		{
			TrackTarget();
		}
	}
	/// <summary>
	/// Tracks the target.
	/// </summary>
	void TrackTarget()
	{
		// Closes the gap by deltaTime times 5 each frame; at 60 fps about 8% of the distance is
		// covered per frame.
		transform.position = Vector3.Lerp(transform.position, mDestination.transform.position, Time.deltaTime * mTimeModifer);
		
		transform.rotation = Quaternion.Lerp(transform.rotation, mDestination.transform.rotation, Time.deltaTime * mTimeModifer);
	}
}
