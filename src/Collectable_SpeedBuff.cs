using UnityEngine;

/// <summary>
/// Pickup that briefly raises the lead character's top speed.
/// </summary>
public class Collectable_SpeedBuff : Collectable_Buff 
{
	public float speedModifier = 1.2f;
	private ParticleSystem mSpeedLines;
	public ParticleSystem mCollectionEffect;
	public ParticleSystem mIdleEffect;
	public float timeActive = 3f;

	void Start()
	{
	}

	public
	override void OnCharacterEnterTrigger( Level aLevel ) 
	{
		mIdleEffect.Stop();
		// The idle effect is destroyed, so the trigger is switched off: the pickup is collected once.
		Destroy( mIdleEffect.gameObject );
		collider.enabled = false;
		mCollectionEffect.Play();
		mSoundFXPlayer.PlaySoundFXOneShot("speed_boost", 0.5f );
		// Runs last, so the effects start before the buff is handed over.
		base.OnCharacterEnterTrigger( aLevel );
	}

	/// <summary>
	/// Every call makes a new buff that copies this pickup's modifier and duration.
	/// </summary>
	public
	override Buff GetBuff() 
	{
		SpeedBuff rtn = new SpeedBuff();
		rtn.mSpeedModifier = speedModifier;
		rtn.mTimeActive = timeActive;
		rtn.mSpeedLines = mSpeedLines;
		return rtn;
	}
}
