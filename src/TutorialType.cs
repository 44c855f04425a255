/// <summary>
/// One-time hints; each is saved as completed once shown.
/// </summary>
public enum TutorialType
{
	H_WELCOM,
	ENDLESS_HINT,
	MODE_SELECT,
	GAME_COMPLETE
}
