/// <summary>
/// Graphics quality picked from the screen size.
/// </summary>
public enum QualityLevel
{
	LOW, MIDDLE, HIGH
}
