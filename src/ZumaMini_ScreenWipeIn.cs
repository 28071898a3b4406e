/*
 * Plays the opening transition and starts searching once a wipe-in reports completion.
 */
using UnityEngine;

public class ZumaMini_ScreenWipeIn : ZumaMini_State
{

    public ZumaMini_ScreenWipeIn()
    {

    }

    public override void Enter()
    {
        base.Enter();

        mTransition.signalTransitionComplete.AddListener(ScreenWipeComplete);
        mTransition.TransitionIn();
    }

    public override void Execute(int aStep)
    {
        base.Execute(aStep);


    }

    public override void Exit()
    {
        // Unsubscribing on exit keeps later transitions, such as TransitionOut in GameCompleted,
        // from calling ScreenWipeComplete again.
        mTransition.signalTransitionComplete.RemoveListener(ScreenWipeComplete);
    }

    private void ScreenWipeComplete(bool aTransitionIn)
    {
        if (aTransitionIn)
        {
            mZumaMiniController.EnterSearching();
        }
    }

}
