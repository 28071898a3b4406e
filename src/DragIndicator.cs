/*
 * Lets the player aim and fire the grapple hook by dragging from the player character. A press on
 * a Player-tagged collider spawns the indicator at the controller's start position, projected into
 * the UI camera's space. Dragging stretches and turns the indicator and the cannon elbow. Release
 * launches the hook opposite the indicator's facing and destroys it. Drag and release do nothing
 * unless currentIndicator is set.
 */
using UnityEngine;

public class DragIndicator : MonoBehaviour {
	
	public GameObject dragIndicator;
	private GameObject currentIndicator;
	private Camera mainCam;
	private Camera uiCamera;
	private Vector3 startPoint;
	private EverestGrappleGameController gameController;
	private float particleSpeedMultiplier = 4f;
	
	// Use this for initialization
	void Start () {
		// Needs a Camera on the parent object; new indicators are parented there too.
		uiCamera = transform.parent.camera;
		mainCam = Camera.main;
		gameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<EverestGrappleGameController>();
	}
	
	void OnMouseDown()
	{
		if (gameController.grappleHook.GetComponent<EverestGrappleHook>().isFlying || gameController.isTutorialPlaying)
			return;
		
		RaycastHit hit;
		Ray playerRay = mainCam.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(playerRay,out hit))
		{
			if (hit.transform.tag == "Player")
			{
				// Projects the world start position to the screen, then casts from the UI camera
				// so the indicator starts on the UI surface over that position.
				Vector3 screenPoint = mainCam.WorldToScreenPoint(gameController.indicatorStartPosition.position);
				Ray ray = uiCamera.ScreenPointToRay(screenPoint);
				RaycastHit hitTest;
				if (Physics.Raycast(ray, out hitTest))
				{
					startPoint = hitTest.point;
					currentIndicator = Instantiate(dragIndicator) as GameObject;
					currentIndicator.transform.parent = transform.parent;
					currentIndicator.transform.position = startPoint;
					gameController.grappleHook.GetComponent<EverestGrappleHook>().ShowHelper(true);
					gameController.grappleHook.GetComponent<EverestGrappleHook>().OpenLauncher(true);
					gameController.pup.GetComponentInChildren<Animation>().CrossFade("GrappleAimIdle");
				}
			}
		}
	}
	
	void OnMouseDrag()
	{
		if (currentIndicator == null)
			return;
		
		gameController.ResetIdle();
		
		//Move indicator
		RaycastHit hitTest;
		Ray ray = uiCamera.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray, out hitTest))
		{
			Vector3 endPoint = hitTest.point;
			// Flattening z keeps the length to the in-plane drag distance.
			endPoint.z = startPoint.z;
			float length = Vector3.Distance(startPoint, endPoint);
			Vector3 s = currentIndicator.transform.localScale;
			// Depth scale is twice the length: a drag of 1.5 units gives 3.
			currentIndicator.transform.localScale = new Vector3(s.x, s.y, length * 2);
			currentIndicator.transform.LookAt(endPoint);
			
			GameObject _hook = gameController.grappleHook;
			Vector3 _euler = currentIndicator.transform.rotation.eulerAngles;
			Transform _elbow = gameController.cannonElbowJoint;
			float _xAxis;
			
			// Maps the indicator's pitch onto the elbow's z rotation: pitch 30 gives -30 at yaw
			// 270 and 210 at yaw 90.
			if (_euler.y >= 265f)
				 _xAxis = -_euler.x;
			else
				 _xAxis = _euler.x + 180f;
			
			_elbow.transform.rotation = Quaternion.Euler(0f, 180f, _xAxis);
			
			// Particle speed grows with the drag: length 2 gives 8.
			_hook.GetComponent<EverestGrappleHook>().AdjustParticles(length * particleSpeedMultiplier);
			//point hook at direction
			_hook.transform.rotation = Quaternion.Euler(0f,0f,90f);
			_hook.transform.localRotation = Quaternion.Euler(0f,0f,90f);
			
		}
	}
	
	void OnMouseUp()
	{
		if (currentIndicator == null)
			return;
		
		RaycastHit hitTest;
		Ray ray = uiCamera.ScreenPointToRay(Input.mousePosition);
		// If the release ray misses, the hook still launches along the indicator's last direction,
		// with length 0.
		float length = 0f;
		
		if (Physics.Raycast(ray, out hitTest))
		{
			Vector3 endPoint = hitTest.point;
			endPoint.z = startPoint.z;
			length = Vector3.Distance(startPoint, endPoint);
			Vector3 s = currentIndicator.transform.localScale;
			currentIndicator.transform.localScale = new Vector3(s.x, s.y, length * 2);
			currentIndicator.transform.LookAt(endPoint);
		}
		
		GameObject hook = gameController.grappleHook;
		hook.GetComponent<EverestGrappleHook>().LaunchHook(currentIndicator.transform.forward * -1f, length);
		// Unity treats the destroyed indicator as null, so later drag and release calls return
		// early until a new press creates one.
		Destroy(currentIndicator);
	}
}
