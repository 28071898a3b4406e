/*
 * Clickable sign whose mBeingTouched is true while a press is held on it and false after the press
 * is released.
 */
using UnityEngine;
using System.Collections;

public class RubbleMini_Sign : PawPatrol_ClickableObject
{
    public bool mIsBoulder;
    public bool mBeingTouched;

    public override void Constructor(System.Collections.Hashtable aObject)
    {
        base.Constructor(aObject);
    }

    void OnPress(bool isDown)
    {
        if ( isDown )
        {
            mBeingTouched = true;
        }
        else
        {
            mBeingTouched = false;
        }
    }
}
