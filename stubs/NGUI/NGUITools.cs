// Stand-in for the UI plug-in (NGUI): NGUITools helpers the scripts call, plus the mouse-to-world step drags use.
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
	// Like NGUI: activating an object whose children are all inactive activates them too (older nested scheme).
	public static void SetActive(GameObject aGo, bool aState)
	{
		if (aGo == null) return;
		if (aState) Activate(aGo.transform); else aGo.SetActive(false);
	}

	public static void SetActiveChildren(GameObject aGo, bool aState)
	{
		Transform t = aGo.transform;
		for (int i = 0; i < t.childCount; i++)
			if (aState) Activate(t.GetChild(i)); else t.GetChild(i).gameObject.SetActive(false);
	}

	// Turns aT on; if none of its children is on either, each child is turned on the same way.
	static void Activate(Transform aT)
	{
		aT.gameObject.SetActive(true);
		List<Transform> children = new List<Transform>();
		for (int i = 0; i < aT.childCount; i++) children.Add(aT.GetChild(i));
		if (!children.Exists(c => c.gameObject.activeSelf)) children.ForEach(Activate);
	}

	// A copy of aPrefab under aParent, at the parent's origin with no turn or scale of its own, on the parent's layer.
	public static GameObject AddChild(GameObject aParent, GameObject aPrefab)
	{
		GameObject copy = (GameObject)Object.Instantiate(aPrefab);
		copy.transform.parent = aParent.transform;
		copy.transform.localPosition = Vector3.zero;
		copy.transform.localRotation = Quaternion.identity;
		copy.transform.localScale = Vector3.one;
		copy.layer = aParent.layer;
		return copy;
	}

	// Unparents at once (so grids close the gap), destroys at the end of the frame.
	public static void Destroy(Object aObj)
	{
		if (aObj == null) return;
		GameObject go = aObj as GameObject;
		if (go != null) go.transform.parent = null;
		Object.Destroy(aObj);
	}

	// Camera.main if it sees the layer, else the first camera that does.
	public static Camera FindCameraForLayer(int aLayer)
	{
		int mask = 1 << aLayer;
		Camera cam = Camera.main;
		if (cam != null && (cam.cullingMask & mask) != 0) return cam;
		foreach (Camera c in Camera.allCameras) if ((c.cullingMask & mask) != 0) return c;
		return null;
	}

	// Where the mouse ray through the camera that sees aGo meets the plane through aPoint facing that camera.
	internal static bool MouseOnPlane(GameObject aGo, Vector3 aPoint, out Vector3 aHit)
	{
		aHit = aPoint;
		Camera cam = FindCameraForLayer(aGo.layer);
		if (cam == null) return false;
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		Vector3 n = cam.transform.forward;
		float den = Vector3.Dot(ray.direction, n);
		if (Mathf.Abs(den) < 1e-6f) return false;
		aHit = ray.origin + ray.direction * (Vector3.Dot(aPoint - ray.origin, n) / den);
		return true;
	}
}
