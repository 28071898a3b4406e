/*
 * Breaks a snowman when the pup lands on or runs into it: the body vanishes and the head is stuck
 * onto the pup, where it bursts 75 Execute steps later. Visibility is controlled by layer, with
 * NO_RENDER hiding objects and CLICKABLES_LAYER used to show the explosions.
 */
using UnityEngine;

public class PawPatrol_Snowman : PawPatrol_GroundObject
{
    public ParticleSystem mSnowExplosion;
    public ParticleSystem mHeadExplosion;
    public GameObject mSnowmanHead;
    public GameObject mSnowmanBodyUpper;
    public GameObject mSnowmanArm1;
    public GameObject mSnowmanArm2;
    public GameObject mSnowmanBodyLower;
    public GameObject mHeadVisible;

    bool mAttached;
    public GameObject mFrostContainer;
    int mAttachedCount;

    /// <summary>
    /// Both explosions start on NO_RENDER, so neither shows until Explode or TimedOut moves it to
    /// CLICKABLES_LAYER.
    /// </summary>
    void Start(){

        PawPatrol_Utils.SetLayerRecursively(mSnowExplosion.gameObject, PawPatrol_Layers.NO_RENDER );
        PawPatrol_Utils.SetLayerRecursively(mHeadExplosion.gameObject, PawPatrol_Layers.NO_RENDER );

    }

    public	override	void	LandedOn( Level aLevel ){
        Explode( aLevel );
    }

    public	override	void	RunOn( Level aLevel ){
        Explode( aLevel );
    }

    public void Explode( Level aLevel ){
        aLevel.mSoundFXPlayer.PlaySoundFXOneShot( "hit_snow", 0.5f );
        mFrostContainer.GetComponent<UIPanel>().enabled = true;
        mFrostContainer.GetComponent<UIPanel>().alpha = 1.0f;

        PawPatrol_Utils.SetLayerRecursively( mSnowExplosion.gameObject, PawPatrol_Layers.CLICKABLES_LAYER );

        mSnowExplosion.Play();
        PawPatrol_Utils.SetLayerRecursively( mSnowmanBodyUpper, PawPatrol_Layers.NO_RENDER );
        PawPatrol_Utils.SetLayerRecursively( mSnowmanBodyLower, PawPatrol_Layers.NO_RENDER );
        PawPatrol_Utils.SetLayerRecursively( mSnowmanArm1, PawPatrol_Layers.NO_RENDER );
        PawPatrol_Utils.SetLayerRecursively( mSnowmanArm2, PawPatrol_Layers.NO_RENDER );
        // The head is placed at and parented to the pup's head location so it follows the pup,
        // then turned -90 degrees about Y.
        mSnowmanHead.transform.position = mLeadPup.mHeadLocation.transform.position;
        mSnowmanHead.transform.parent = mLeadPup.mHeadLocation.transform;
        mSnowmanHead.transform.Rotate( new Vector3( 0, -90, 0 ) );
        mAttached = true;
        mAttachedCount = 0;
    }

    /// <summary>
    /// Sets only mHeadVisible's own layer, leaving its children's layers unchanged, unlike the
    /// recursive calls elsewhere.
    /// </summary>
    public void TimedOut(){
        PawPatrol_Utils.SetLayerRecursively( mHeadExplosion.gameObject, PawPatrol_Layers.CLICKABLES_LAYER );
        mHeadExplosion.Play();
        mHeadVisible.layer = PawPatrol_Layers.NO_RENDER;
    }

    public override void Execute(int aStep)
    {
        base.Execute(aStep);
        // Counts calls after Explode. The equality test fires TimedOut once, on the 75th call, and
        // the count keeps rising afterwards with no further effect.
        if( mAttached )
        {
            mAttachedCount++;
            if( mAttachedCount == 75 ){
                TimedOut();
            }
        }
    }
}
