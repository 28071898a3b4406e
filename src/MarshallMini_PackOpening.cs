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

		// Turns the character 20% toward 45° each step while the pack opens.
		mq.transform.rotation = Quaternion.Euler(new Vector3(mq.transform.eulerAngles.x, mq.transform.eulerAngles.y + (45 - mq.transform.eulerAngles.y) * 0.2f, mq.transform.eulerAngles.z));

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
