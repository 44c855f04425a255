/// <summary>
/// Transition played when UISwitcher changes screens.
/// </summary>
public enum CommonUISwitchAnimType
{
	UP_DOWN_DOOR
}
