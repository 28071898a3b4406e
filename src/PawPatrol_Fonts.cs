/*
 * Subclass that adds nothing to its base type, so it behaves exactly as the base.
 */
using UnityEngine;

public class PawPatrol_Fonts : Fonts {
}
