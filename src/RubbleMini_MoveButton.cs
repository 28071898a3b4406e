/*
 * Reports press and release of a left or right button to the controller; Awake destroys the
 * button's own GameObject, which Unity carries out at the end of the current frame.
 */
using UnityEngine;

public class RubbleMini_MoveButton : MonoBehaviour
{
    public bool isLeft;
    public RubbleMini_Controller mController;

    void Awake()
    {
        Destroy(gameObject);
    }

    void OnPress(bool isDown)
    {
        if (isLeft)
        {
            mController.LeftButton(isDown);
        }
        else
        {
            mController.RightButton(isDown);
        }
    }
}
