/// <summary>
/// Steps of the gunner HUD's task hint slide.
/// </summary>
public enum TaskHintState
{
	HIDED, SHOWING, STAY, HIDING
}
