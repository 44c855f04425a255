/// <summary>
/// Holds the daily bonus prefab's references: day-slot anchors that UIDailyBonus fills by index,
/// per-day containers, images and texts, the current-day container and text, the claim button and
/// claimed/unclaimed textures.
/// </summary>
public class UIDailyBonusGetter : UnityEngine.MonoBehaviour
{
	public MyButton btClaim;

	public UnityEngine.Transform[] posList;

	public UnityEngine.GUITexture[] imgDayList;

	public UnityEngine.GameObject[] bonusContainerList;

	public UnityEngine.GameObject currentBonusContainer;

	public UnityEngine.GUIText[] txtDaylList;

	public UnityEngine.GUIText txtCurrentDay;

	public UnityEngine.Texture claimedDayTexture;

	public UnityEngine.Texture unclaimedDayTexture;

	public UnityEngine.GUIText txtCurrentMoneyAdd;

	public UIDailyBonusGetter()
	{
	}
}
