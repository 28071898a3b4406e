using UnityEngine;

/// <summary>
/// Waits 30 Execute steps, then sends the controller back to waiting for a tree click.
/// </summary>
public class ChaseMini_IncorrectTree : ChaseMini_State
{
	
	
	public override void Enter()
	{
	}
	
	public override void Execute(int aStep)
	{

		if (aStep == 30)
		{
			mChaseMiniController.EnterWaitingForTreeClick();
		}
	}
}
