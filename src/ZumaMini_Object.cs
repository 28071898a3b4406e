/*
 * Base for findable objects. Found tweens trash to the controller's tween location and sets
 * mFound. From then on, Update calls FoundUpdate every frame and counts frames in mUpdateFrames
 * for subclasses.
 */
using UnityEngine;
using System.Collections;

public class ZumaMini_Object : MonoBehaviour 
{
	public enum ZumaMini_ObjectType
	{
		Apple,
		SodaCan,
		Jar,
		WaterBottle,
		TinCan,
		Boot,
		Detergent,
		Tire,
		MilkCarton,
		SoccerBall,
		Flipper,
        Hat,
        StarFish,
        Fish,
        Tutrle
	}

	public bool mFound;
	public ZumaMini_ObjectType mType; 
	protected int mUpdateFrames;

    public bool mIsTrash = true;

	public virtual void Found(ZumaMini_Controller aZumaMiniController)
	{
        if(mIsTrash)
        {
            Hashtable args = new Hashtable();
            args.Add("position", aZumaMiniController.mTweenLocation.transform.position);
            args.Add("time", 0.5f);
            // iTween sends the Done message to this object when the move completes.
            args.Add("oncomplete", "Done");
            args.Add("EaseType", "easeInQuad");
            iTween.MoveTo(gameObject, args);
        }

        mFound = true;  	
	}
	
	void Update () 
	{
		if(mFound)
		{
			FoundUpdate();
			// Counted after FoundUpdate, so the first call sees 0.
			mUpdateFrames++;
		}
	}

	protected virtual void FoundUpdate()
	{

	}
}
