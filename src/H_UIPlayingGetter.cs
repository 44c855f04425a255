using UnityEngine;

/// <summary>
/// Inspector references for the highway HUD prefab. The inspector width of imgCollectProgress is
/// the full bar.
/// </summary>
public class H_UIPlayingGetter : MonoBehaviour
{
	public MyButton btPause;
	public MyButton btSpeedUp;
	public MyButton btHealthAdd;

	public GUITexture imgCollectProgress;

	public GUIText txtHealthBagNum;
	public GUIText txtDistance;
	public GUIText txtSpeedUpNum;
}
