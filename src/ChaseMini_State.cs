/*
 * Base for the mini-game states. Constructor reads the shared controller, the lead pup, Cali and
 * the camera from the hashtable under fixed keys. Each `as` cast leaves its field null if the key
 * is absent or holds another type.
 */
using UnityEngine;
using System.Collections;

public class ChaseMini_State : GameplayState
{
	protected ChaseMini_Controller mChaseMiniController;
	protected LeadPup mLeadPup;
	/// <summary>
	/// Cali is driven through the same LeadPup type as the lead pup.
	/// </summary>
	protected LeadPup mCali;
	protected ChaseMini_Camera mCamera;
	
	public override void Constructor(Hashtable aObject)
	{
		base.Constructor(aObject);
		
		mChaseMiniController = aObject["chasemini_controller"] as ChaseMini_Controller;
		mLeadPup = aObject["leadPup"] as LeadPup;
		mCali = aObject["cali"] as LeadPup;
		mCamera = aObject["camera"] as ChaseMini_Camera;
		
	}
	
}
