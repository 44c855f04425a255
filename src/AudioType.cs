/// <summary>
/// Music and sounds AudioController plays; MENU and HIGH_WAY are music.
/// </summary>
public enum AudioType
{
	MENU,
	HIGH_WAY,
	GET_MONEY,
	CAR_LAUNCH,
	NUM_UP
}
