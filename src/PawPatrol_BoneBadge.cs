/// <summary>
/// Badge levels in rising order; saved as their int value, and 0 is no badge.
/// </summary>
public enum PawPatrol_BoneBadge
{
	NONE = 0,
	BRONZE,
	SILVER,
	GOLD,
}
