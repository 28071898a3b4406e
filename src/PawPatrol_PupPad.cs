/*
 * Slides a camera view showing Ryder on and off screen. Start parks the camera two units below its
 * scene position and hides the children, Show and Hide tween between the two positions, and the
 * completion callbacks dispatch signals. While the view is shown, the sound player's source is
 * swapped to Ryder's, and HideAniComplete restores the main source.
 */
using UnityEngine;
using strange.extensions.signal.impl;

public class PawPatrol_PupPad : MonoBehaviour
{
	public Camera mPupPadViewCamera;
	public Animator mRyder;
	public PawPatrol_SoundFXPlayer mSoundFXPlayer;

	AudioSource mRyderAudioSource;
	AudioSource mMainGameAudioSource;

	Vector3 mOnScreenCameraPos;
	Vector3 mOffScreenCameraPos;

	public Signal showAniCompleteSignal = new Signal();
	public Signal hideAniCompleteSignal = new Signal();
	public float mAniInOutDuration = 0.5f;

	void Start()
	{
		mRyderAudioSource = mRyder.gameObject.GetComponent<AudioSource>();
		mMainGameAudioSource = mSoundFXPlayer.mAudioSource;
		mOnScreenCameraPos = mPupPadViewCamera.transform.position;
		// Off-screen is the scene position moved down 2 units, so a camera at y 5 is parked at y
		// 3.
		mOffScreenCameraPos = mOnScreenCameraPos - Vector3.up * 2.0f;
		mPupPadViewCamera.transform.position = mOffScreenCameraPos;
		NGUITools.SetActiveChildren(gameObject, false );
	}

	public void Show()
	{
		mRyder.enabled = true;
		mRyder.Play( "Idle1" );
		NGUITools.SetActiveChildren(gameObject, true );
		// Swapped before the tween so Ryder's sounds can play during the slide-in;
		// mMainGameAudioSource, cached in Start, is what HideAniComplete puts back.
		mSoundFXPlayer.mAudioSource = mRyderAudioSource;
		// iTween calls back by method name on onCompleteTarget, so renaming ShowAniComplete or
		// HideAniComplete stops the signals from being sent.
		iTween.MoveTo(mPupPadViewCamera.gameObject, iTween.Hash(
			"time", mAniInOutDuration, "position", mOnScreenCameraPos, "easeType",
			iTween.EaseType.easeOutQuad, "onComplete", "ShowAniComplete", "onCompleteTarget", gameObject));
	}

	void ShowAniComplete()
	{
        showAniCompleteSignal.Dispatch();
    }

	public void Hide()
	{
		iTween.MoveTo(mPupPadViewCamera.gameObject, iTween.Hash(
			"time", mAniInOutDuration, "position", mOffScreenCameraPos, "easeType",
			iTween.EaseType.easeOutQuad, "onComplete", "HideAniComplete", "onCompleteTarget", gameObject));
	}

	void HideAniComplete()
	{
		NGUITools.SetActiveChildren(gameObject, false);
		mSoundFXPlayer.mAudioSource = mMainGameAudioSource;
		// The Animator is disabled on hide; Show enables it again.
		mRyder.enabled = false;
		hideAniCompleteSignal.Dispatch();
	}
}
