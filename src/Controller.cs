using UnityEngine;

/// <summary>
/// Base for the scene controllers. Its state machine exists from Awake, so every OnStart can
/// change state, and it is stepped once per FixedUpdate: while the time scale is 0 no state steps.
/// Subclasses keep Update for themselves.
/// </summary>
public class Controller : UpdateableBehaviour
{
	protected StateController mStateController;

	#region MonoBehaviour

	void FixedUpdate()
	{
		mStateController.Execute();
	}

	#endregion

	protected override void OnAwake()
	{
		base.OnAwake();

		mStateController = new StateController();
	}
}
