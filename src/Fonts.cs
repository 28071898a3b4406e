using UnityEngine;

/// <summary>
/// Base for a game's font holder; it has no members of its own.
/// </summary>
public class Fonts : MonoBehaviour
{
}
