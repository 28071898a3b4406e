/*
 * Adds no members, so it behaves exactly as the PupState base.
 */
using UnityEngine;

public class PupState_IdleState : PupState
{
}
