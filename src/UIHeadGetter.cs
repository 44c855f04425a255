/// <summary>
/// Holds the top bar's store and back buttons, coin text and two ad buttons.
/// </summary>
public class UIHeadGetter : UnityEngine.MonoBehaviour
{
	public MyButton btStore;

	public MyButton btBack;

	public UnityEngine.GUIText txtCoins;

	public MyButton unityAdsEnableBtn;

	public MyButton unityAdsDisableBtn;

	public UIHeadGetter()
	{
	}

}
