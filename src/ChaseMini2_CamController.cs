/*
 * Drives the GameObject it sits on, used as a camera, between fixed poses with iTween, and moves
 * mChasePup through a dash. SaveChasePosition must run before WinchView or SceneCompleteView, or
 * the pup is reset to the zero vector. WinchView's move tween calls DashView through its
 * oncomplete message. DashView clears the winch particles, pans along the "panCockpit" path and
 * finally dispatches dashViewCompleteSignal through DashViewComplete. iTween sends oncomplete
 * messages with SendMessage, so the private DashViewComplete is still reached.
 */
using UnityEngine;
using strange.extensions.signal.impl;


public class ChaseMini2_CamController : MonoBehaviour
{
	public GameObject mChasePup;
	/// <summary>
	/// Pup position recorded by SaveChasePosition; it stays the zero vector until that call.
	/// </summary>
	private Vector3 _chaseInitialPosition;
	
	/// <summary>
	/// Dispatched once DashView's rotate tween ends, telling listeners the cockpit pan is finished.
	/// </summary>
	public Signal dashViewCompleteSignal = new Signal();
	
	private void Start()
	{
		
	}
	public void SaveChasePosition()
	{
		_chaseInitialPosition = mChasePup.transform.position;
	}
	
	public void AttachWinchView()
	{
		
			gameObject.transform.position = new Vector3(  9.1f, 3.98f, -12.06f) ;
			gameObject.transform.eulerAngles = new Vector3(6.2f, -17f, 0f);
			
			// Only the y axis is tweened, from 3.98 down to 2.98 over 4 seconds after a 0.2 second
			// delay; x and z stay where the pose above put them.
			iTween.MoveTo(gameObject, iTween.Hash("y", 2.98f, "easeType", "easeInOutSine", "time", 4, "delay", 0.2));
			iTween.RotateTo(gameObject, iTween.Hash("x", 4.45f,  "easeType", "easeInOutSine", "time", 4, "delay", 0.2));
		
	}
	
	public void WinchView()
	{
		mChasePup.transform.position = _chaseInitialPosition;
		
		gameObject.transform.position = new Vector3(  9.1f, 3.98f, -12.06f) ;
		gameObject.transform.eulerAngles = new Vector3(6.2f, -17f, 0f);
		
		// This is the same descent as AttachWinchView, but when the move ends iTween sends
		// "DashView" to this GameObject, which chains into the cockpit pan.
		iTween.MoveTo(gameObject, iTween.Hash("y", 2.98f, "easeType", "easeInOutSine", "time", 4, "delay", 0.2, "oncomplete", "DashView"));
		iTween.RotateTo(gameObject, iTween.Hash("x", 4.45f, "easeType", "easeInOutSine", "time", 4, "delay", 0.2));
	}
	public void DashView()
	{
		GameObject.Find("Root").GetComponentInChildren<ChaseMini2_Winch>().DestroyParticleBurst();
		gameObject.transform.position = new Vector3(1.63f, 1.87f, -3.178f);
		gameObject.transform.eulerAngles = new Vector3(4.3f, -22.2f, 0f);
		
		// Stops any tween still running on the camera, such as WinchView's rotate, so it cannot
		// fight the new path and rotation.
		iTween.Stop(gameObject);
		
		iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("panCockpit"), "easeType", "easeInOutSine", "speed", 4, "delay", 2));
		iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3( 30.5f, 90f, 0f), "easeType", "easeInOutSine", "time", 2, "delay", 2, "oncomplete", "DashViewComplete"));
		
		
		// No oncompletetarget is given, so iTween sends this "WinchView" message to mChasePup's
		// components, not to this camera.
		iTween.MoveTo(mChasePup, iTween.Hash("x", -0.7f, "easeType", "easeInOutSine", "time", 1, "delay", 3, "oncomplete", "WinchView"));
		
	}
	/// <summary>
	/// Reached only by name from the rotate tween's oncomplete.
	/// </summary>
	private void DashViewComplete()
	{
		dashViewCompleteSignal.Dispatch();
	}
	
	public void SceneCompleteView()
	{
		mChasePup.transform.position = _chaseInitialPosition;
		
		gameObject.transform.position = new Vector3(  9.1f, 3.98f, -12.06f) ;
		gameObject.transform.eulerAngles = new Vector3(6.2f, -17f, 0f);
		
		
		iTween.MoveTo(gameObject, iTween.Hash("y", 2.98f, "easeType", "easeInOutSine", "time", 4, "delay", 0.2));
		iTween.RotateTo(gameObject, iTween.Hash("x", 4.45f,  "easeType", "easeInOutSine", "time", 4, "delay", 0.2));
		
	}
	
}
