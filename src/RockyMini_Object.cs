/*
 * A floating object that rises from under its item location, splashes when it breaks the surface,
 * bobs until grabbed and can be lobbed with a hop of its mesh. Its flags tell the controller and
 * the states whether it is trash and whether it has been grabbed or collected.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// RockyMini_Object is designed to handle the onscreen objects that are collected and disposed of
/// </summary>
public class RockyMini_Object : MonoBehaviour
{
	
	public Animation mAnimation;
	
	public enum RockyMini_ObjectType
	{
		apple = 0, 
		boot, 
		can, 
		detergent, 
		flipper, 
		jar, 
		milk_carton,
		soccer, 
		soda, 
		starfish, 
		tire, 
		water_bottle,
		box,
		hat,
		car,
		turtle,
		fish
	};
	
	public bool mCollected;
	public bool mIsTrash = true;
	public bool mIsRecycle;
	
	public bool mGrabbed;
	
	public RockyMini_ItemLocation mItemLocation;
	
	public string mTweenName;
	
	public GameObject mMesh;
	
	public RockyMini_ObjectType mType;
	
	private bool mAtSplashHeight = false;
	
	public PawPatrol_SoundFXPlayer mSoundFXPlayer;
	
	/// <summary>
	/// Sent by iTween when the rise finishes, and skipped if the claw has already grabbed the
	/// object. It starts an endless ping-pong bob 0.2 above the resting spot, named from the type,
	/// for example "BobAnimcan".
	/// </summary>
	private void ObjectInPosition()
	{
		
		if (mGrabbed)
			return;
		
		mItemLocation.StartRipples();
		
		mTweenName = "BobAnim"+mType;
		
		Hashtable lArgs = new Hashtable();
		lArgs.Add("position"	, transform.position + new Vector3(0,0.2f,0));
		lArgs.Add("time"		, 1+ Random.Range(0.0f, 0.5f));
		lArgs.Add("EaseType"	, "linear");
		lArgs.Add("name"		, mTweenName);
		lArgs.Add("LoopType"	, iTween.LoopType.pingPong);
		
		iTween.MoveTo(gameObject, lArgs);
	}
	
	/// <summary>
	/// Fires the splash and surfacing sound on the first update where the object is above y -0.5.
	/// The flag is never reset, so a later rise of the same object stays silent.
	/// </summary>
	void CheckYLocation()
	{
		if (!mAtSplashHeight)
		{
			if (transform.position.y > -0.5f)
			{
				mAtSplashHeight = true;
				//do emit
				
				if (mItemLocation.mSplash.isPlaying)
				{
					mItemLocation.mSplash.Stop();	
				}
				mItemLocation.mSplash.Play();
				mItemLocation.mSoundFXPlayer.PlaySoundFXOneShot("splash_surfacing", 0.5f);
			}
		}
	}
	
	/// <summary>
	/// Stops every tween on the object, including the bob, and marks it grabbed, which FinishedDrop
	/// uses when counting pending trash.
	/// </summary>
	public void StopBobbing()
	{
		iTween.Stop(gameObject);
		mGrabbed = true;
		mItemLocation.mRipples.Stop();
	}
	
	public void ScaleDown()
	{
		Hashtable lArgs = new Hashtable();
		lArgs.Add("scale"		, new Vector3(0.1f, 0.1f, 0.1f));
		lArgs.Add("time"		, 1f);
		lArgs.Add("EaseType"	, "linear");
		iTween.ScaleTo(gameObject, lArgs);
	}
	
	/// <summary>
	/// The root moves straight to the destination in 0.5 s. Meanwhile the mesh hops 1 unit on z for
	/// 0.25 s, drops back over the next 0.25 s and shrinks to 0.1 scale between 0.25 and 0.375 s.
	/// </summary>
	public void LobToPosition(Vector3 aDestination)
	{
		float kFlipTime = 0.5f;
		float kZOffset = 1f;

		iTween.MoveBy(mMesh, iTween.Hash("z", kZOffset, 
			"time", kFlipTime/2,
			"easeType", iTween.EaseType.easeOutQuad));
		
		iTween.MoveBy(mMesh, iTween.Hash("z", -kZOffset, 
			"time", kFlipTime/2,
			"delay", kFlipTime/2,
			"easeType", iTween.EaseType.easeInCubic));
		
		iTween.ScaleTo(mMesh, iTween.Hash("scale", new Vector3(0.1f, 0.1f, 0.1f),
			"time", kFlipTime/4,
			"delay", kFlipTime/2,
			"easeType", iTween.EaseType.linear));
		
		iTween.MoveTo(gameObject, iTween.Hash("position", aDestination,
			"time", kFlipTime,
			"easeType", iTween.EaseType.linear));
		
	}
}
