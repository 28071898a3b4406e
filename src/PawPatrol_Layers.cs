/*
 * Names the Unity layer indices the game uses. They are layer numbers, not masks, so a raycast
 * mask needs 1 << value, e.g. 1 << 10 for the ground layer.
 */
using UnityEngine;

public class PawPatrol_Layers {
	
	public static int 	IGNORE_COLLISIONS_LAYER = 8;
	public static int 	CHARACTER_LAYER = 9;
	public static int	GROUND_LAYER = 10;
	public static int	BUILDINGS_LAYER = 11;
	public static int	CLIFFS_LAYER = 12;
	public static int	DEPTH_TRIGGERS_LAYER = 13;
	public static int	CLICKABLES_LAYER = 14;
	public static int	GROUND_OBJECTS_LAYER = 15;
	public static int	INTERACTABLES_LAYER = 16;
	public static int	OBSTACLES_LAYER = 17;
	public static int	WATER_LAYER = 20;
	public static int	NO_RENDER = 30;
}
