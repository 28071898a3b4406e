/*
 * Marks one window as the grapple target. A ledge stays visible only if its row chose it in Awake,
 * can be hit only between ActivateRow and its first hit, and on that hit snaps the hook to its
 * nearest grapple point and sends the pup to everestPlacement.
 */
using UnityEngine;

public class EverestGrappleWindowLedge : MonoBehaviour
{
	public Transform everestPlacement;
	public GameObject targetIndicator;
	public Transform[] grappleLocations;

	private bool _hasSnow;
	/// <summary>
	/// Set true by the row's ActivateRow and false again on the first valid hit.
	/// </summary>
	private bool _isActive;		// can be collided with grapple

	private EverestGrappleGameController gameController;

	public bool isActive
	{
		get
		{
			return _isActive;
		}

		set
		{
			_isActive = value;

			// Deactivating also hides the target indicator that GrappleMissed may have shown.
			if(_isActive == false)
				targetIndicator.gameObject.SetActive(false);
		}
	}

	//---------------------------------------------
	private void Start()
	{
		// Every ledge the row did not choose is hidden; the row's Awake set hasSnow before this
		// Start runs.
		this.gameObject.SetActive(_hasSnow);

		targetIndicator.gameObject.SetActive(false);

		// get controller
		gameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<EverestGrappleGameController>();

		isActive = false;
	}

	private void Update()
	{
	}

	//---------------------------------------------
	private void OnTriggerEnter(Collider other)
	{
		if(other.tag == "GrappleHook")
		{
			GrappleCollided(other.gameObject);
		}
	}

	private void GrappleCollided(GameObject grappleHook)
	{
		if(isActive)
		{
			gameController.GrappleCollided();
			// Cleared right after notifying, so later trigger contacts from the same hook are
			// ignored.
			isActive = false;

			// find closest remaining grapple loc
			Transform closest = grappleLocations[0];
			float closeDist = float.MaxValue;

			for(var i=0; i < grappleLocations.Length; i++)
			{
				float dist = Vector3.Distance(grappleHook.transform.position, grappleLocations[i].position);

				if(dist < closeDist)
				{
					closest = grappleLocations[i];
					closeDist = dist;
				}
			}

			// set grapple hook to window's available grapple connector
			grappleHook.GetComponent<EverestGrappleHook>().StopMotion();
			iTween.MoveTo(grappleHook, iTween.Hash("position", closest.position, "time", 0.4));
			grappleHook.transform.rotation = Quaternion.Euler(Vector3.zero);
			gameController.MovePup(everestPlacement);
		}
	}

	public bool hasSnow
	{
		get
		{
			return _hasSnow;
		}

		set
		{
			_hasSnow = value;
		}
	}
}
