using UnityEngine;

/// <summary>
/// A character driven by string commands through its states. "resetState" returns it to the idle
/// state; any other command goes to the current state first (unless complete), then to
/// OnPuppetCommand when there is no state, or the state is complete, or it is overridable and
/// neither changed state nor completed in its own Command.
/// </summary>
public class Puppet : UpdateableBehaviour
{
	public PuppetState currentState;

	protected PuppetState mIdleState;

	private int mStateStep;

	#region Custom Methods

	public void Command(string aCommand)
	{
		if(aCommand == "resetState")
		{
			ChangeState(mIdleState);
		}
		else
		{
			PuppetState lState = currentState;
			if(lState != null && !lState.mComplete)
			{
				lState.Command(aCommand);
				// A state that moved on inside its Command has passed the command on itself.
				if(!lState.mOverridable || lState.mComplete || currentState != lState)
					return;
			}
			OnPuppetCommand(aCommand);
		}
	}

	protected virtual void OnPuppetCommand(string aCommand)
	{
	}

	/// <summary>
	/// The new state is current, not complete and at step 0 before it is entered, so its Enter may
	/// already change state again.
	/// </summary>
	protected void ChangeState(PuppetState aState)
	{
		if(currentState != null)
			currentState.Exit();

		currentState = aState;
		mStateStep = 0;
		aState.mComplete = false;
		aState.Enter();
	}

	/// <summary>
	/// Steps the current state with its own counter, counted from its entry; aStep is the owner's.
	/// </summary>
	public override void Execute(int aStep)
	{
		base.Execute(aStep);

		if(currentState != null)
			currentState.Execute(mStateStep++);
	}

	public virtual void Animate(string aAnimationName, float aCrossFadeTime)
	{
		GetComponentInChildren<Animation>().CrossFade(aAnimationName, aCrossFadeTime);
	}

	/// <summary>
	/// Plays the clip with no cross-fade.
	/// </summary>
	public void Animate(string aAnimationName)
	{
		Animate(aAnimationName, 0f);
	}

	#endregion
}
