/*
 * Makes a pup selectable: pressing it plays its particle burst and passes this component to
 * MissionSelectScreen.PupSelected.
 */
using UnityEngine;

public class LeadPupSelect_Pup : MonoBehaviour
{	
	public ParticleSystem selectParticleBurst;
	public MissionSelectScreen mSelect;
	
	public PawPatrol_Globals.SelectedLeadPup index;
	
	public enum PupSelectIndex
	{
		one = 0,
		two = 1
	}
	
	// Use this for initialization
	void Start () 
	{	
		gameObject.layer = PawPatrol_Layers.CLICKABLES_LAYER;
	}
		
	public void OnMouseDown()
	{
		selectParticleBurst.Play();
		mSelect.PupSelected(this);
	}
}
