using UnityEngine;

/// <summary>
/// Runs the puppet's timed actions each step. No action is ever given to it, so a step does
/// nothing.
/// </summary>
public class ActionsController : ScriptableObject
{
	public void Execute(int aStep)
	{
	}
}
