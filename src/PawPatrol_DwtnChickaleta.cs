using UnityEngine;

/// <summary>
/// Attached to the chickalata. Deactivates this game object for the matching selected lead pup
/// so that its collider can't unlock the achievement.
/// </summary>
public class PawPatrol_DwtnChickaleta : MonoBehaviour 
{
	void Start()
	{	
		// Turned off when CHASE is the selected lead pup.
		if(PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Chase) gameObject.SetActive(false);
	}
}
