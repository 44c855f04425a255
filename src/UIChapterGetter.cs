using UnityEngine;

/// <summary>
/// Inspector references of the story screen: the sliding chapter list, one tile holder per chapter
/// page and the page buttons.
/// </summary>
public class UIChapterGetter : MonoBehaviour
{
	public UIChapterList chapterList;

	public UIChapterItemsHolder[] chapterHolders;

	public MyButton btNext;
	public MyButton btLast;
}
