/*
 * Sets its type to Fish on Start. When found, it plays Swim and then moves by a tenth of
 * mMoveDirection every frame.
 */
using UnityEngine;

public class ZumaMini_Fish : ZumaMini_Object
{
    public Animation mFishAnim;
    public Vector3 mMoveDirection;

    void Start()
    {
        mType = ZumaMini_ObjectType.Fish;
    }

    public override void Found(ZumaMini_Controller aZumaMiniController)
    {
        mFishAnim.Play("Swim");
        base.Found(aZumaMiniController);
    }

    protected override void FoundUpdate()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z) + (mMoveDirection * 0.1f);
    }
}
