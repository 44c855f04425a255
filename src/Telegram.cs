/// <summary>
/// A message handed to a state's onMessage.
/// </summary>
public class Telegram
{
}
