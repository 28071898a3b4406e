/*
 * Sets its type to Tutrle on Start. When found it plays Happy, and 70 frames later, about 1.2
 * seconds at 60 fps, it goes back to Idle.
 */
using UnityEngine;

public class ZumaMini_Turtle : ZumaMini_Object
{
    public Animation mTurtleAnim;

    void Start()
    {
        mType = ZumaMini_ObjectType.Tutrle;
    }


    public override void Found(ZumaMini_Controller aZumaMiniController)
    {
        mTurtleAnim.Play("Happy");
        base.Found(aZumaMiniController);
    }

    protected override void FoundUpdate()
    {
        if (mUpdateFrames == 70)
            mTurtleAnim.Play("Idle");
    }
}
