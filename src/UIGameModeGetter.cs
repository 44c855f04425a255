/// <summary>
/// Inspector references for the two endless-mode buttons and their record labels.
/// </summary>
public class UIGameModeGetter : UnityEngine.MonoBehaviour
{
	public MyButton btEndless_G;

	public MyButton btEndless_H;

	public UnityEngine.GUIText txtRecordGunner;

	public UnityEngine.GUIText txtRecordHighway;

	public UIGameModeGetter()
	{
	}
}
