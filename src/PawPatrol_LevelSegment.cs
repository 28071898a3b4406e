using UnityEngine;

/// <summary>
/// One piece of the scrolling level. It destroys itself once the camera is well past it and hides
/// its children until the camera comes near.
/// </summary>
public class PawPatrol_LevelSegment : MonoBehaviour {

	public GameObject mSegmentStart;
	
	public GameObject mSegmentEnd;
	
	public bool mIsStart = false;
	
	public bool mIsEnd = false;
	
	private Bounds segmentBounds;
	
	public PawPatrol_Globals.SelectedLeadPup mShowForPup = PawPatrol_Globals.SelectedLeadPup.All;
	
	public int mOrder = -1 ;
	
	private float pupDistance = 50.0f;
	private float cameraPadding = 25.0f;
	
	// If the children are currently enabled, used to avoid calling Setactive
	private bool bChildrenActive = true;
	
	public void Start() {
	}
	
	/// <summary>
	/// The root renderer is used if present, otherwise the first child renderer. If neither exists,
	/// this throws.
	/// </summary>
	public void CalculateBounds() {
		Bounds bounds = renderer != null ? renderer.bounds : GetComponentInChildren<Renderer>().bounds;
		foreach(Renderer render in GetComponentsInChildren<Renderer>()) {
			bounds.Encapsulate(render.bounds);
		}
		segmentBounds = bounds;
	}
	
	public void Update() {
		// Kill this segment if it's off-screen by some distance.
		if(Camera.main.transform.position.x - this.cameraPadding > segmentBounds.max.x) {
			Destroy(gameObject);
		}
		
		// Disable this segment's visuals if the camera is before its start
		if(Camera.main.transform.position.x + this.cameraPadding < segmentBounds.min.x) {
			activateChildren(false);
		}
		else {
			activateChildren(true);
		}
	}
	
	// Activates and deactivates child objects only when their state changes
	private void activateChildren(bool bEnable) {
		// SetActive is skipped when nothing changes.
		if(this.bChildrenActive == bEnable) { return; }
		for(int i = 0; i < transform.childCount; ++i) {
			transform.GetChild(i).gameObject.SetActive(bEnable);
		}
		this.bChildrenActive = bEnable;
	}
	
	private void OnDrawGizmosSelected() {
		if(!this.bChildrenActive) { return; }
		
		// Draw bounds of this level on screen
		Bounds bounds = renderer != null ? renderer.bounds : GetComponentInChildren<Renderer>().bounds;
		foreach(Renderer render in GetComponentsInChildren<Renderer>()) {
			bounds.Encapsulate(render.bounds);
		}
		
		Gizmos.color = Color.red;
		Gizmos.DrawSphere(bounds.min, 0.5f);
		
		Gizmos.color = Color.green;
		Gizmos.DrawSphere(bounds.max, 0.5f);
		
		Vector3 center = bounds.center;
		Vector3 size = bounds.size;
		
		Gizmos.color = Color.white;
		Gizmos.DrawWireCube(center, size);
	}
}
