/// <summary>
/// Career missions, endless gunner or endless highway.
/// </summary>
public enum GameMode
{
	CAREER, ENDLESS_G, ENDLESS_H
}
