/*
 * Adds no members, so all its behaviour comes from the Level base.
 */
using UnityEngine;

public class Level_Dynamic : Level
{
}
