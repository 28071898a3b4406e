/*
 * Controls the water pack. OpenPack and ClosePack play its animations, and UpdateScale eases the
 * stream's height toward a target each frame. It shows the stream and the looping spray sound once
 * the stream grows, and hides both whenever the target is 0.
 */
using UnityEngine;
using System.Collections;

public class MarshallMini_WaterCanon : AnimatableObject 
{
	public GameObject		mWaterStream;
	public GameObject		mSprayerHead;
	public GameObject   	mRotationRef;
	public GameObject 		mSprayParticles;
	public GameObject		mFirstArmChild;
	public ParticleSystem	mImpactParticles;

	private float			mScaleTarget;
	private float			mCurScale;
	private MarshallMini_Controller		mMarshallMiniController;
	private AudioSource 		mAudioSource;

	public override void Constructor(Hashtable aObject)
	{
		base.Constructor(aObject);

		mMarshallMiniController = aObject["marshallmini_controller"] as MarshallMini_Controller;
		mCurScale = 0;
		mScaleTarget = 0;
	}

	public void OpenPack()
	{
		mAnimation.Play("Open");
	}

	public void ClosePack()
	{
		mAnimation.Play("Close");
	}

	public void SetHeadRotation(float aXRotation, float aZRotation)
	{
		// The X tilt is used as given, while Z is mirrored around 90, so an aZRotation of 30 gives
		// 60.
		mSprayerHead.transform.rotation = Quaternion.Euler(aXRotation, 180, 90-aZRotation);
	}

	public void ShowSpray()
	{
		PawPatrol_Utils.SetLayerRecursively(mWaterStream, PawPatrol_Layers.CHARACTER_LAYER);
		mAudioSource = mMarshallMiniController.mSoundFXPlayer.PlaySoundFXOneShot("spray", 0.5f);
		mAudioSource.loop = true;
	}

	public void HideSpray()
	{
		PawPatrol_Utils.SetLayerRecursively(mWaterStream, PawPatrol_Layers.NO_RENDER);
		if(mAudioSource != null)
		{
			mAudioSource.Stop();
			mAudioSource.loop = false;
			mAudioSource = null;
		}
	}

	public void SetTargetScale(float aTargetScale)
	{
		mScaleTarget = aTargetScale;
	}
	
	public void UpdateScale()
	{
		// Lerping by deltaTime times 10 closes about a sixth of the gap per frame at 60 fps: from
		// 0 toward 1, the first frame gives about 0.17.
		mCurScale = Mathf.Lerp (mCurScale , mScaleTarget, Time.deltaTime * 10);

		mMarshallMiniController.mWaterCanon.mWaterStream.transform.localScale = new Vector3(mMarshallMiniController.mWaterCanon.mWaterStream.transform.localScale.x, mCurScale, mMarshallMiniController.mWaterCanon.mWaterStream.transform.localScale.z);

		if(mScaleTarget == 0)
		{
			HideSpray();
		}
		else if (mCurScale > 0.05f && mWaterStream.layer != PawPatrol_Layers.CHARACTER_LAYER)
		{
			ShowSpray();
		}
	}

}
