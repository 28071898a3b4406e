/*
 * When found, the starfish rises mRiseHeight (1 unit) while tilting its x rotation to −90 over one
 * second, then spins and sinks back. The steps chain through iTween oncomplete messages: Spin runs
 * after the rise, and Return runs after the spin. Both methods must keep those names for the chain
 * to work.
 */
using UnityEngine;

public class ZumaMini_Starfish : ZumaMini_Object
{
    private float mStartRotation;
    private static float mRiseHeight = 1;

    void Start()
    {
        mType = ZumaMini_ObjectType.StarFish;
    }

    public override void Found(ZumaMini_Controller aZumaMiniController)
    {
        iTween.MoveTo(gameObject, iTween.Hash(
                                              "position", new Vector3(transform.position.x, transform.position.y + mRiseHeight, transform.position.z),
                                              "time", 1.0f,
                                              "oncomplete", "Spin"
                                            ));

        // Saved before the tilt starts so Return can restore it.
        mStartRotation = transform.rotation.eulerAngles.x;
        iTween.RotateTo(gameObject, iTween.Hash("x", -90,
                                                "time", 1.0f));


        base.Found(aZumaMiniController);
    }


    public void Spin()
    {
        Debug.Log("Spin");
        // iTween's RotateBy takes amounts in full turns, so a y of 1 spins the starfish once
        // around over five seconds.
        iTween.RotateBy(gameObject, iTween.Hash("y", 1,
                                               "time", 5f, 
                                               "oncomplete", "Return"
                                            ));
    }

    public void Return()
    {
        // Lowers the starfish by mRiseHeight from its position when Return runs, over half a
        // second, while tilting back to the saved angle.
        iTween.MoveTo(gameObject, iTween.Hash( "position", new Vector3(transform.position.x, transform.position.y - mRiseHeight, transform.position.z),
                                             "time", 0.5f
                                            ));

        iTween.RotateTo(gameObject, iTween.Hash("x", mStartRotation,
                                               "time", 0.5f));
    }

    /// <summary>
    /// Empty override, so only the tweens move the starfish once it is found.
    /// </summary>
    protected override void FoundUpdate()
    {

    }
}
