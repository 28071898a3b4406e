/*
 * Shared base for the helicopter states. It takes the controller, helicopter, camera and
 * transition from the constructor table after the base constructor runs. An entry that is missing
 * or of the wrong type leaves its field null.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.injector;

public class SkyeMini_State : GameplayState
{
	protected SkyeMini_Controller mSkyeMiniController;
	protected LeadPup mLeadPup;
	protected SkyeMini_Camera mCamera;
	
	protected SkyeMiniHelicopter mHelicopter;

	protected PawPatrol_Transition mTransition;
	
	public override void Constructor(Hashtable aObject)
	{
		base.Constructor(aObject);
		
		mSkyeMiniController = aObject["skyemini_controller"] as SkyeMini_Controller;
		mHelicopter = aObject["helicopter"] as SkyeMiniHelicopter;
		mCamera = aObject["camera"] as SkyeMini_Camera;
		mTransition = aObject["transition"] as PawPatrol_Transition;
	}
}
