/// <summary>
/// Holds an array of chapter mission items on one game object.
/// </summary>
public class UIChapterItemsHolder : UnityEngine.MonoBehaviour
{
	public UIChapterMissionItem[] items;

	public UIChapterItemsHolder()
	{
	}
}
