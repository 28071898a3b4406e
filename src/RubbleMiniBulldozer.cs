/*
 * Holds the bulldozer's bucket anchor, carried snowball and animation, and forwards clicks to the
 * controller. PlayAnimation picks a clip variant from the current facing and keeps the playback
 * time when only the facing changes. Update replays the current animation whenever the rotation
 * crosses the facing threshold, so the variant follows turns.
 */
using UnityEngine;
using System.Collections;

public class RubbleMiniBulldozer : UpdateableBehaviour
{
    public GameObject mBucketLocation;
    protected RubbleMini_Controller mRubbleMiniController;
    
    public RubbleMini_Snowball mCarryingSnowball;
    
    public Animation mAnimation;

    public bool facingRight;
	
	private string mCurAnimation;
	private string mCurAnimationReal;
	private float mCurAnimationSpeed;

    public override void Constructor(System.Collections.Hashtable aObject)
    {
        base.Constructor(aObject);
        mRubbleMiniController = aObject["rubblemini_controller"] as RubbleMini_Controller;
    }
	
	void Update()
	{
        if (facingRight)
        {
            // rotation.y is the quaternion's y component, not an angle: for a pure yaw it is
            // sin(yaw / 2), so 0.5 means 60 degrees, 0 degrees gives 0 and 180 gives 1.
            if (transform.rotation.y > 0.5f)
            {
                PlayAnimation(mCurAnimation);
            }
        }

        if (!facingRight)
        {
            if(transform.rotation.y < 0.5f)
            {
                PlayAnimation(mCurAnimation);
            } 
        }
	}
	
	public void PlayAnimation( string aAnimation)
	{
		string aReal = aAnimation;
		
        // Below the threshold the "_2" variant plays and the dozer counts as facing right.
        if (transform.rotation.y < 0.5f)
		{
			aReal += "_2";
            facingRight = true;
		}
        else
        {
            facingRight = false;
        }
		
		if ( aAnimation == mCurAnimation )
		{
			float aTime = mAnimation[mCurAnimationReal].time;
			// When only the variant changes, the new clip continues from the old clip's time; a
			// time of 0 becomes 0.999.
			mAnimation[aReal].time = aTime == 0.0f ? 0.999f : aTime;
			mAnimation.Play(aReal);	
		}
		else
		{
			mAnimation.Play(aReal);
		}
		
		mCurAnimationReal = aReal;
		mCurAnimation = aAnimation;
	}

    public void Clicked()
    {
        mRubbleMiniController.DozerClicked();
    }
}
