/// <summary>
/// The five dashboard button colours (pattern values 0 to 4), then UNSPECIFIED for a pattern slot
/// not shown yet. The names build the sound keys, e.g. CHASE_MINI2_RED.
/// </summary>
public enum chaseDashButtonColor
{
	BLUE,
	GREEN,
	RED,
	YELLOW,
	ORANGE,
	UNSPECIFIED,
}
