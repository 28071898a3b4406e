// Stand-in for the UI plug-in (NGUI): UIScrollView, UIDragScrollView, UICenterOnChild (with the project's centerOnCallback), UIGrid, UIWrapContent.
using UnityEngine;

// The scroll view moves its own transform. Its centre is where it sat when first used: a child is centred when
// its world x/y equal that point. A drag (see UIDragScrollView) moves it with the mouse; on release after a move,
// the UICenterOnChild below it centres the nearest child.
public class UIScrollView : MonoBehaviour
{
	bool mHomeSet, mPressed, mMoved;
	Vector3 mHome, mLast;

	public Vector3 center
	{
		get
		{
			if (!mHomeSet) { mHomeSet = true; mHome = transform.position; }
			return mHome;
		}
	}

	public void ResetPosition() { transform.position = center; }

	public void Press(bool aPressed)
	{
		Vector3 home = center;   // fixes the centre before the first move
		if (aPressed == mPressed || (aPressed && !enabled)) return;
		mPressed = aPressed;
		if (aPressed)
		{
			mMoved = false;
			NGUITools.MouseOnPlane(gameObject, transform.position, out mLast);
		}
		else if (mMoved)
		{
			UICenterOnChild centre = GetComponentInChildren<UICenterOnChild>();
			if (centre != null) centre.Recenter();
		}
	}

	void Update()
	{
		Vector3 p;
		if (!mPressed || !NGUITools.MouseOnPlane(gameObject, transform.position, out p)) return;
		Vector3 d = p - mLast;
		d.z = 0f;
		if (d != Vector3.zero) { transform.position += d; mMoved = true; }
		mLast = p;
	}
}

// On a child (e.g. a mission button): forwards its presses to the scroll view above it.
public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;

	void OnPress(bool aPressed)
	{
		if (scrollView == null) scrollView = GetComponentInParent<UIScrollView>();
		if (scrollView != null) scrollView.Press(aPressed);
	}

	// The mouse (the host's drag) reaches colliders as OnMouseDown/Up; NGUI's camera would make it a press.
	void OnMouseDown() { OnPress(true); }
	void OnMouseUp() { OnPress(false); }
}

// Sits on the grid under the scroll view; centres one of its active children.
public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback(GameObject aCenteredObject);

	public float springStrength = 8f;          // kept; the move is immediate
	public OnCenterCallback centerOnCallback;  // project addition: told which child was centred
	public GameObject centeredObject;

	UIScrollView ScrollView { get { return GetComponentInParent<UIScrollView>(); } }

	public void Recenter()
	{
		UIScrollView sv = ScrollView;
		if (sv == null) return;
		Transform best = null;
		float bestDist = float.MaxValue;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeInHierarchy) continue;
			Vector3 d = t.position - sv.center;
			d.z = 0f;
			if (d.sqrMagnitude < bestDist) { bestDist = d.sqrMagnitude; best = t; }
		}
		if (best != null) CenterOn(best);
	}

	public void CenterOn(Transform aTarget)
	{
		UIScrollView sv = ScrollView;
		if (sv == null || aTarget == null) return;
		Vector3 offset = aTarget.position - sv.center;
		offset.z = 0f;
		sv.transform.position -= offset;
		centeredObject = aTarget.gameObject;
		if (centerOnCallback != null) centerOnCallback(centeredObject);
	}
}

// Lays its active children out in a row, cellWidth apart, in child order.
public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;

	public void Reposition()
	{
		int x = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeSelf) continue;
			t.localPosition = new Vector3(cellWidth * x++, 0f, t.localPosition.z);
		}
	}
}

// Endless-scroll wrapping is not modelled; the sort is a no-op.
public class UIWrapContent : MonoBehaviour
{
	public void SortBasedOnScrollMovement() { }
}
