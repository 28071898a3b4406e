/*
 * Empty class with no members.
 */
using UnityEngine;

public class PawPatrol_Levels {
}
