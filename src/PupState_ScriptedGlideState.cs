/*
 * A glide used for scripted jumps: it ignores every command, so no double jump, uses a weaker walk
 * force, and lands through "scripted_land".
 */
using UnityEngine;

public class PupState_ScriptedGlideState : PupState_GlideState
{
	public override void Command(string aCommand)
	{
	}
	
	public override void DoLand()
	{
		mPup.Command("scripted_land");
	}
	
	public override void DoWalkForce()
	{
		// 0.65 of the walk force, where the normal glide uses 1.
		mPup.applyWalkForce(.65f);
	}
}
