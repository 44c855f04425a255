/// <summary>
/// Pickups from a killed zombie; the value is the index in a zombie's bonus lists.
/// </summary>
public enum BonusType
{
	MONEY,
	HEALTH_BAG,
	HAND_GRENADE,
	LAND_MINE,
	AMMO,
	SPEED_UP
}
