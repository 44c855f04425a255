/// <summary>
/// Controller of the gunner stage; only its game-over flag is used here.
/// </summary>
public class GameStateController : MonoInstance<GameStateController>
{
	public bool hasOver;
}
