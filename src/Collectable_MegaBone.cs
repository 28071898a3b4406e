/*
 * A large bone built on the bone treat. When a Player-tagged collider enters mDecayTrigger, Update
 * starts a per-frame count and fades the bone out after about mDecayTimeSeconds. If the character
 * touches it instead, it plays effects and spawns five treat copies that fly away. Over later
 * frames it awards five bones and then destroys itself.
 */
using UnityEngine;
using System.Collections;

public class Collectable_MegaBone : Collectable_Bone
{
	public float mDecayTimeSeconds = 3;
	private 		int mFramesBetweenBoneAnims = 5;

	public SimpleTrigger mDecayTrigger;

	public ParticleSystem mParticle;
	public ParticleSystem mCollectionParticle;
	public GameObject mBone;

	private bool mDecaying = false;
	private bool mFading = false;
	private int mDecayCount = 0;
	private int mCollectedCount = 0;
	private Collectable_Bone[] animatableTreats;
	string mFadingTweenName;

	void Start()
	{
		// StartDecay is called on every entry into mDecayTrigger, but only a Player-tagged
		// collider starts the decay.
		mDecayTrigger.onTriggerEnter += StartDecay;
	}

    public override void OnCharacterEnterTrigger( Level aLevel ) 
    {
		mLevel = aLevel;
		mDecaying = false;
		aLevel.mSoundFXPlayer.PlaySoundFXOneShot("meaga_bone", 0.5f );
		Collected();
    }

	public 
	void Update()
	{
		// With timeScale at 0 both counters freeze, since they count Update calls.
		if ( Time.timeScale == 0 )
			return;
		
		if ( mDecaying )
		{
			// The threshold treats 60 frames as a second: with the default of 3, the fade begins
			// on the 181st decaying frame.
			mDecayCount++;
			// delay before fading the mega bone into nothingness
			if ( ( mDecayCount > mDecayTimeSeconds * 60 ) && !mFading )
			{
				Hashtable tweenProps = new Hashtable();
				mParticle.Stop();
				// A name unique to this treat lets Collected stop this fade, and no other, with StopByName.
				mFadingTweenName = "fade_"+gameObject.GetInstanceID();
				tweenProps.Add("alpha", 0);
				tweenProps.Add("oncomplete", "destroy");
				tweenProps.Add("name", mFadingTweenName);
				iTween.FadeTo(mBone.gameObject, tweenProps );
				mFading = true;
			}
		}
		else if ( mCollected )
		{
			// delay before starting to animate the extra collectable bones appearing
			int startCount = 14;
			// Awards fire at counts 14, 19, 24, 29 and 34 (ourCount 0 to 4); at 39 ourCount is 5
			// and the object is destroyed.
			if ( mCollectedCount >= startCount && mCollectedCount % mFramesBetweenBoneAnims == 0 )
			{
				int ourCount = ( mCollectedCount - startCount ) / mFramesBetweenBoneAnims;
				
				if ( ourCount < 5 )
				{
					mSoundFXPlayer.PlaySoundFXOneShot( "bone", 0.5f );
					// The copies were marked collected, so the five awards come from here, and
					// each counts toward awards.
					mLevel.BoneCollected( true );
				}
				else
				{
					Destroy( gameObject );
				}
			}

			mCollectedCount++;
		}
	}
	
	public
	void destroy()
	{
		Destroy( this.gameObject );
	}

	protected
	virtual
	void StartDecay( Collider aCollider, SimpleTrigger s )
	{
		if ( aCollider.tag == "Player" )
			mDecaying = true;
	}

	public
	override
	void Collected()
	{
		mSoundFXPlayer.PlaySoundFX ("mega", true, false);
		mCollectionParticle.Play();
		mParticle.Stop();

		animatableTreats = new Collectable_Bone[5];

		mCollected = true;
		for (int i  = 0; i < 5 ; i ++) 
		{
			// Radians from i*30 degrees plus i times a random 0 to 9; for example, i=2 with a roll
			// of 4 gives 68 degrees, about 1.19.
			float ang = (i* 30 + i*(Random.Range(0, 10) ) )*Mathf.PI/180;
			Collectable_Bone bone = ((GameObject)Instantiate(mLevel.mTreatPrefab,gameObject.transform.position,gameObject.transform.rotation )).GetComponent<Collectable_Bone>();
			bone.MarkAsCollected();
			float spinTime = 0.75f;
			Vector3 push = new Vector3(Mathf.Cos(ang)*1.5f, 0 , Mathf.Sin(ang)*1.5f );
			float delay = 0;
			iTween.MoveBy(bone.mMesh, iTween.Hash ("amount", push, "time", spinTime/2, "easeType", iTween.EaseType.easeInQuint, "delay", delay));
			iTween.MoveBy(bone.mMesh, iTween.Hash ("amount", -1 * push, "time", spinTime/2, "delay", delay+spinTime/2, "easeType", iTween.EaseType.easeInOutQuart));
			iTween.MoveTo(bone.gameObject, iTween.Hash("position", bone.transform.position + new Vector3( 6, 8.5f, 0),
			                                           "time", spinTime, "easeType", iTween.EaseType.easeInQuint, "delay", delay));
			// Removed once its flight is over.
			Destroy( bone.gameObject, delay + spinTime );
			animatableTreats[i] = bone;
		}

		// The object is hidden rather than destroyed, so Update can still run the award sequence.
		PawPatrol_Utils.SetLayerRecursively( gameObject, PawPatrol_Layers.NO_RENDER );
		
		if ( mFading )
			iTween.StopByName(mFadingTweenName);
	}
	
}
