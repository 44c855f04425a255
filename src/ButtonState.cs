/// <summary>
/// State of a button; a disabled button ignores input.
/// </summary>
public enum ButtonState
{
	Normal, Disable
}
