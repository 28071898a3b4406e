/*
 * Tracks one shared touch-down flag that callers set and clear through static methods.
 */
using UnityEngine;

public class PawPatrol_InputManager {
 
	private static bool _touchIsDown = false;
	
	public static bool TouchIsDown () {
		return _touchIsDown;
	}
	
	public static void TouchStarted(){
		_touchIsDown = true;
	}
	
	public static void TouchEnded(){
		_touchIsDown = false;
	}
}
