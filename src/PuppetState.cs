using UnityEngine;
using System.Collections;

/// <summary>
/// A state of a Puppet. Its table gives "puppet", "stateType" (an enum value, kept as int),
/// "stateAnimationName", "crossFadeTime" and "overridable". Entering plays the state's animation.
/// </summary>
public class PuppetState : UpdateableState
{
	public int stateType;
	public string stateAnimationName;

	// An overridable state lets the puppet take every command; a complete one has handed back.
	public bool mOverridable;
	public bool mComplete;

	protected Puppet mPuppet;
	protected float mCrossFadeTime;

	#region Custom Methods

	public override void Constructor(Hashtable aObject)
	{
		base.Constructor(aObject);

		mPuppet = (Puppet)aObject["puppet"];
		stateType = (int)aObject["stateType"];
		stateAnimationName = (string)aObject["stateAnimationName"];
		mCrossFadeTime = (float)aObject["crossFadeTime"];
		mOverridable = (bool)aObject["overridable"];
	}

	public override void Enter()
	{
		mPuppet.Animate(stateAnimationName, mCrossFadeTime);
	}

	public virtual void Command(string aCommand)
	{
	}

	/// <summary>
	/// From here on the puppet handles commands itself until the next state is entered.
	/// </summary>
	protected void StateComplete()
	{
		mComplete = true;
	}

	#endregion
}
