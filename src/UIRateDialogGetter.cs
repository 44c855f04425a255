/// <summary>
/// Holds the rating dialog's Rate and Later buttons.
/// </summary>
public class UIRateDialogGetter : UnityEngine.MonoBehaviour
{
	public MyButton btRate;

	public MyButton btLater;

	public UIRateDialogGetter()
	{
	}
}
