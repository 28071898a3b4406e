using UnityEngine;

/// <summary>
/// RockyMini_State is the base state of an object that has a state changer, all of which inherit from this
/// </summary>
public class RockyMini_State : GameplayState
{
	protected PawPatrol_Transition				mTransition;
	protected RockyMini_Controller 				mRockyMiniController;
	protected PawPatrol_SoundFXPlayer			mSoundFXPlayer;

	public RockyMini_State() { }

	/// <summary>
	/// Reads the keys set in RockyMini_Controller.OnStart; a missing key leaves the field null
	/// because of the as casts.
	/// </summary>
	public override void Constructor( System.Collections.Hashtable aObject)
	{
		base.Constructor( aObject );

		mRockyMiniController 		= aObject[ "rockymini_controller" ] as RockyMini_Controller;
		mTransition 				= aObject[ "transition" ] as PawPatrol_Transition;
		mSoundFXPlayer 				= aObject[ "soundFX" ] as PawPatrol_SoundFXPlayer;
	}

	public override void Execute( int aStep)
	{
		base.Execute( aStep );
	}
}
