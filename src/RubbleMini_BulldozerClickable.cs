/*
 * Forwards a press-down on this object to the bulldozer's Clicked; releases are ignored.
 */
using UnityEngine;

public class RubbleMini_BulldozerClickable : PawPatrol_ClickableObject
{
    public RubbleMiniBulldozer mBulldozer;
    
    void OnPress(bool isDown)
    {
        if ( isDown )
        {
            mBulldozer.Clicked();
        }
    }
}
