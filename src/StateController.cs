/// <summary>
/// The controllers' state machine. ChangeState exits the old state, then enters the new one with
/// its step counter back at 0; Execute steps the current state with 0, 1, 2 and so on.
/// </summary>
public class StateController
{
	private UpdateableState mCurrentState;
	private int mStep;

	#region Custom Methods

	/// <summary>
	/// Safe from inside a state's Enter or Execute: the new state is current before it is entered.
	/// </summary>
	public void ChangeState(UpdateableState aState)
	{
		if(mCurrentState != null)
			mCurrentState.Exit();

		mCurrentState = aState;
		mStep = 0;
		aState.Enter();
	}

	/// <summary>
	/// The counter moves on before the state runs, so a ChangeState made during the step leaves
	/// the new state's counter at 0.
	/// </summary>
	public void Execute()
	{
		if(mCurrentState != null)
			mCurrentState.Execute(mStep++);
	}

	#endregion
}
