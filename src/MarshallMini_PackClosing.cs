/*
 * Closes the pack, eases the pup's yaw toward 0, moves on to the next segment at step 15 and hides
 * the pack on Exit.
 */
using UnityEngine;

public class MarshallMini_PackClosing : MarshallMini_State 
{
	public override void Enter()
	{
		base.Enter();

		Time.timeScale = 1;
		mMarshallMiniController.mWaterCanon.SetTargetScale(0);
		mMarshallMiniController.ClosePack();
	}

	public override void Execute(int aStep)
	{
		base.Execute(aStep);

		// Each step moves 20% of the remaining yaw toward 0, so the turn slows as it nears the
		// target.
		mLeadPup.transform.rotation = Quaternion.Euler(new Vector3(mLeadPup.transform.eulerAngles.x, mLeadPup.transform.eulerAngles.y + (0 - mLeadPup.transform.eulerAngles.y) * 0.2f, mLeadPup.transform.eulerAngles.z));

		if(aStep == 15)
		{
			mMarshallMiniController.SegmentComplete();
		}
	}

	public override void Exit()
	{
		mMarshallMiniController.HidePack();
	}
}
