/// <summary>
/// Objects FactoryController creates.
/// </summary>
public enum ObjectType
{
	UI_BONUS_HINT
}
