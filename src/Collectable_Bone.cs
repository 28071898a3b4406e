/*
 * A bone treat whose two child planes spin forever in opposite directions through looping iTweens.
 * On its first character entry it plays a sound, reports to the Level, hides and stops the planes,
 * and flies up and to the right while spinning, then hides itself. MarkAsCollected alone puts a
 * bone into the collected state without reporting it.
 */
using UnityEngine;
using System.Collections;

public class Collectable_Bone : Collectable
{
	public GameObject plane_1;
	public GameObject plane_2;

	public GameObject mMesh;

	protected bool mCollected = false;

	protected Level mLevel;

	private string[] mSpinAnimNames;

	bool mDoSpin = true;

	public bool mCountTowardsAwards = true;

	void Start()
	{
		if ( mDoSpin)
		{
			mSpinAnimNames = new string[2];
			// Suffixing the instance ID keeps each bone's tween names distinct.
			mSpinAnimNames[0] = "plane_1_"+gameObject.GetInstanceID();
			mSpinAnimNames[1] = "plane_2_"+gameObject.GetInstanceID();
			iTween.RotateAdd( plane_1.gameObject, iTween.Hash("z", 90,"time", .5f,"looptype", iTween.LoopType.loop,"easetype", iTween.EaseType.linear, "name", mSpinAnimNames[0] ) );
			iTween.RotateAdd( plane_2.gameObject, iTween.Hash("z", -90,"time", .5f,"looptype", iTween.LoopType.loop,"easetype", iTween.EaseType.linear, "name", mSpinAnimNames[1] ) );
		}
		else
		{
			if ( plane_1 )
				plane_1.layer = PawPatrol_Layers.NO_RENDER;
			if ( plane_2 )
				plane_2.layer = PawPatrol_Layers.NO_RENDER;
		}
	}

    public override void OnCharacterEnterTrigger( Level aLevel ) 
    {
		// MarkAsCollected, reached through Collected, sets this flag, so a bone is collected at
		// most once.
		if ( mCollected )
			return;
		// This must come before Collected, which calls BoneCollected on mLevel.
		mLevel = aLevel;
		aLevel.mSoundFXPlayer.PlaySoundFXOneShot("bone", 0.2f );
		Collected();
    }

	public void MarkAsCollected()
	{
		mCollected = true;
		if ( mDoSpin )
		{
			if ( plane_1 )
				plane_1.layer = PawPatrol_Layers.NO_RENDER;
			if ( plane_2 )
				plane_2.layer = PawPatrol_Layers.NO_RENDER;
			iTween.Stop( plane_1 );
			iTween.Stop( plane_2 );
		}
	}

	public virtual void Collected()
	{
        mLevel.BoneCollected( mCountTowardsAwards );
		MarkAsCollected();
		Hashtable tweenProps = new Hashtable();
		// The target is 5 right and 7.5 up, reached in 0.25 s; iTween calls Spin by name on each
		// update and Done at the end.
		tweenProps.Add("position", transform.position + new Vector3( 5, 7.5f, 0));
		tweenProps.Add("time", .25f);
		tweenProps.Add("onupdate", "Spin");
		tweenProps.Add("oncomplete", "Done");
		tweenProps.Add("EaseType","easeInQuad");
		iTween.MoveTo(gameObject, tweenProps);
	}

	public void Done()
	{
		PawPatrol_Utils.SetLayerRecursively( gameObject, PawPatrol_Layers.NO_RENDER );
	}
	
	public void Spin()
	{
		// 50000 degrees per second scaled by frame time, for example about 833 degrees in a 1/60 s
		// frame.
		transform.Rotate ( Vector3.up , 50000.0f * Time.deltaTime );
	}

	public void SpinMesh()
	{
		mMesh.transform.Rotate ( Vector3.up , 50000.0f * Time.deltaTime );
	}
}
