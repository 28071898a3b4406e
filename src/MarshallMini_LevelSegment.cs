/*
 * Groups a segment's boulders. Constructor registers the segment under level_segment in the shared
 * table before constructing each child boulder, so each boulder links back to this segment.
 * CheckComplete reports true only once all boulders count as washed away, and BoulderWashedAway
 * counts washes to play encouragement.
 */
using UnityEngine;
using System.Collections;

public class MarshallMini_LevelSegment : UpdateableBehaviour 	
{
	public GameObject				mStartLocation;
	public bool 					mLastSegment;
	public MarshallMini_Boulder[] 	boulders;

	private PawPatrol_SoundFXPlayer	mSoundFXPlayer;
	private MarshallMini_Controller mMarshallMiniController;

	
	private bool mSegmentComplete;
	private int                  mWashedCount;

	public override void Constructor(Hashtable aObject)
	{
		base.Constructor(aObject);

		mMarshallMiniController = aObject["marshallmini_controller"] as MarshallMini_Controller;
		mSoundFXPlayer = aObject["soundFX"] as PawPatrol_SoundFXPlayer;

		if (aObject["level_segment"] != null)
		{
			aObject["level_segment"] = this;
		}
		else
		{
			aObject.Add("level_segment", this);
		}

		boulders = gameObject.GetComponentsInChildren<MarshallMini_Boulder>();
		for(int i = 0; i < boulders.Length; i++)
        {
			boulders[i].Constructor(aObject);
        }
	}

	public void EnablePhysics()
    {
		for (int i = 0; i < boulders.Length; i++)
		{
			boulders[i].EnablePhysics();
		}
	}



	public void BoulderWashedAway()
    {
		mWashedCount++;

		// A good line plays on every third wash (3, 6, 9 and so on); the last argument is true
		// only for the first of these, at 3.
		if (mWashedCount % 3 == 0)
        {
			mSoundFXPlayer.PlaySoundFX("good", false, mWashedCount == 3);
		}

		if(mSegmentComplete)
        {
			return;
        }
    }

    public bool CheckComplete()
    {
		for(int i = 0; i < boulders.Length; i++)
        {
			if(!boulders[i].GetIsWashedAway())
				return false;
        }

		mSegmentComplete = true;

		return true;
    }

}
