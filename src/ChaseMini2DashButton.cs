/*
 * Holds one public chaseDashButtonColor value on a GameObject and has no behaviour of its own.
 */
using UnityEngine;

public class ChaseMini2DashButton : MonoBehaviour 
{
	public chaseDashButtonColor buttonColor;
}
