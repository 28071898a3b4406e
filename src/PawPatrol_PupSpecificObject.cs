/*
 * Destroys its object at start unless it is marked for the selected lead pup or for All.
 */
using UnityEngine;

public class PawPatrol_PupSpecificObject : MonoBehaviour {
	
	public PawPatrol_Globals.SelectedLeadPup mShowOnlyForPup;
		
	// Use this for initialization
	void Start () 
	{
		if ( mShowOnlyForPup != PawPatrol_Globals.SELECTED_LEAD_PUP && mShowOnlyForPup != PawPatrol_Globals.SelectedLeadPup.All )
		{
			Destroy( this.gameObject );	
		}
	}	
}
