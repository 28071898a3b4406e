/*
 * Base for the bulldozer minigame states, holding the controller, bulldozer, camera and transition
 * that the subclasses use.
 */
using UnityEngine;
using System.Collections;

public class RubbleMini_State : GameplayState
{
	protected RubbleMini_Controller mRubbleMiniController;
	protected LeadPup mLeadPup;
	protected RubbleMini_Camera mCamera;
	protected PawPatrol_Transition mTransition;
	protected RubbleMiniBulldozer mBulldozer;
	
	public RubbleMini_State()
	{
	}

    // Use this for initialization
    public override void Constructor(Hashtable aObject)
    {
		base.Constructor(aObject);
		
        // Each lookup uses 'as', so a missing key or a wrong type leaves the field null instead of
        // throwing.
        mRubbleMiniController = aObject["rubblemini_controller"] as RubbleMini_Controller;
		mBulldozer = aObject["bulldozer"] as RubbleMiniBulldozer;
		mCamera = aObject["camera"] as RubbleMini_Camera;
		mTransition = aObject["transition"] as PawPatrol_Transition;
    }
}
