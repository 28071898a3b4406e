using UnityEngine;

/// <summary>
/// Plays the sniff animation and sound, then after 92 Execute steps tells the controller that
/// sniffing is finished.
/// </summary>
public class ChaseMini_Sniffing : ChaseMini_State
{
	public override void Enter()
	{
		mLeadPup.Animate("Sniff", 0);
		mSoundFX.PlaySoundFX("sniff", true, false);
	}

	public override void Execute(int aStep)
	{
		if (aStep == 92)
		{
			mChaseMiniController.FinishedSniffing();
		}		
	
	}
}
