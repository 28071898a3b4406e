/*
 * On entry it idles the pup and plays the voice lines for the current segment's correct tree.
 * "always_knows" plays only on the first entry of this instance, then "smell" and the tree's clue
 * clips. Execute adds a "hint" line every 600 steps.
 */
using UnityEngine;

public class ChaseMini_WaitingForTreeClick : ChaseMini_State
{
	private bool mFirstTime = true;
	
	public override void Enter()
	{
		base.Enter();
	
		Time.timeScale = 1;
		
		mLeadPup.Animate("Idle", 1f);
		
		if (mFirstTime)
			mSoundFX.PlaySoundFX("always_knows", true, false);
		
		mFirstTime = false;
		mSoundFX.PlaySoundFX("smell", true, false);
		
		string[] clueClips = mChaseMiniController.GetCurrentLevelSegment().GetCorrectTree().mClueClips;
		// Takes the text from character 11 of the first clue clip as an integer. int.Parse throws
		// if that text is not numeric, and Substring throws if the name is under 11 characters.
		int amount = int.Parse(clueClips[0].Substring(11));
		for (int i=0; i < clueClips.Length; i++)
		{
			string clip = clueClips[i];
			if (PawPatrol_Globals.RegionPrefix == "Russian" && clip.Contains("apples") && amount >= 5)
			{
				// Inserting at Length appends "_1", which picks a variant clip only for Russian
				// with an apples clip and an amount of 5 or more.
				clip = clip.Insert(clip.Length, "_1");
			}
			mSoundFX.PlaySoundFX(clip, true, false);
		}
		
	}
	
	public override void Execute (int aStep)
	{
		base.Execute(aStep);
		
		// A step of 0 also passes this test if one is ever passed in.
		if (aStep % 600 == 0) // play idle vo every 10 seconds
		{
			mSoundFX.PlaySoundFX("hint", false, false);
			
		}
	}
	
	public override void Exit()
	{
		
	}
}
