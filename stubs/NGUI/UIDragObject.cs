// Stand-in for the UI plug-in (NGUI, the project's modified copy): UIDragObject with its drag signals and public mPressed.
using strange.extensions.signal.impl;
using UnityEngine;

// OnPress(true) starts a drag, OnPress(false) ends it; while pressed, Update moves the target with the mouse
// (Input.mousePosition through the camera that sees this object's layer, Camera.main first, on the plane through the target facing the camera).
public class UIDragObject : MonoBehaviour
{
	public Transform target;              // this object when not set
	public bool mPressed;
	public Signal dragStartSignal = new Signal();
	public Signal dragReleaseSignal = new Signal();

	Vector3 mLast;

	Transform Target { get { return target != null ? target : transform; } }

	void OnPress(bool aPressed)
	{
		if (aPressed == mPressed) return;
		mPressed = aPressed;
		if (aPressed)
		{
			NGUITools.MouseOnPlane(gameObject, Target.position, out mLast);
			dragStartSignal.Dispatch();
		}
		else dragReleaseSignal.Dispatch();
	}

	void Update()
	{
		Vector3 p;
		if (!mPressed || !NGUITools.MouseOnPlane(gameObject, Target.position, out p)) return;
		Target.position += p - mLast;
		mLast = p;
	}
}
