/// <summary>
/// Inspector references; the title and bottom move between anchor pairs 1 (with ad) and 2 (without
/// ad).
/// </summary>
public class UIExitGameDialogGetter : UnityEngine.MonoBehaviour
{
	public MyButton btOk;

	public MyButton btCancel;

	public MyButton btMoregames;

	public UnityEngine.GUITexture imgNoAdsFrame;

	public UnityEngine.Transform title;

	public UnityEngine.Transform posTitle1;

	public UnityEngine.Transform posTitle2;

	public UnityEngine.Transform bottom;

	public UnityEngine.Transform posBottom1;

	public UnityEngine.Transform posBottom2;

	public UIExitGameDialogGetter()
	{
	}
}
