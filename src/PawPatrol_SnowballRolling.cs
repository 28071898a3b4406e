/*
 * Rolls a snowball toward the pup once the player enters the start trigger, moving its parent left
 * on each Execute step until the pup lands on or runs into it. The hit removes the collider, hides
 * the model, shows the frost overlay and sends the pup a reset and then a shake command.
 */
using UnityEngine;

public class PawPatrol_SnowballRolling : PawPatrol_GroundObject
{
    public Collider mCollider;
    public SimpleTrigger mStartTrigger;
    bool mHit;
    bool mActive;

    public GameObject mSnowballModel;
    public GameObject mFrostContainer;

    void Start(){
        mStartTrigger.onTriggerEnter += StartRoll;
    }

    public override void Execute(int aStep)
    {
        base.Execute(aStep);
        if( !mActive )
            return;
        if( !mHit )
            transform.parent.position = new Vector3( transform.parent.position.x - 0.03f, transform.parent.position.y, transform.parent.position.z );
    }

    public	override	void	LandedOn( Level aLevel ){
        Hit();
    }
    public	override	void	RunOn( Level aLevel ){
        Hit();
    }

    void StartRoll( Collider aCollider, SimpleTrigger s ){
        if( aCollider.tag == "Player")
            mActive = true;
    }

    void Hit(){
        Destroy( mCollider );
        mFrostContainer.GetComponent<UIPanel>().enabled = true;
        mFrostContainer.GetComponent<UIPanel>().alpha = 1.0f;
        mSnowballModel.SetActive( false );
        GetComponentInChildren<ParticleSystem>().Play();
        mHit = true;
        mSoundFXPlayer.PlaySoundFXOneShot( "hit_snow", 0.5f );

        mLeadPup.Command( "resetState" );
        mLeadPup.Command( "shake" );
    }
}
