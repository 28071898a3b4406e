/*
 * Eases the pup's yaw toward 45, opens the pack at step 60 and switches to spraying at step 71.
 */
using UnityEngine;

public class MarshallMini_PackOpening : MarshallMini_State 
{
	public override void Enter()
	{
		base.Enter();

		Time.timeScale = 1;
		mMarshallMiniController.mWaterCanon.SetTargetScale(0);
	}

	public override void Execute(int aStep)
	{
		base.Execute(aStep);

		// Each step closes 20% of the gap: starting from yaw 0, the first steps give 9 and then
		// 16.2.
		mLeadPup.transform.rotation = Quaternion.Euler(new Vector3(mLeadPup.transform.eulerAngles.x, mLeadPup.transform.eulerAngles.y + (45 - mLeadPup.transform.eulerAngles.y) * 0.2f, mLeadPup.transform.eulerAngles.z));

		if(aStep == 60)
		{
			mMarshallMiniController.OpenPack();
		}
		else if(aStep == 60 + 11)
		{
			mMarshallMiniController.EnterSprayingWater();
		}
	}

	public override void Exit()
	{
	}
}
