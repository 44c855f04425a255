/*
 * Holds a view built from its prefab by UIBase when no getter is set, so every tile reference goes
 * through uiGetter. show fills each mission tile from GameController's mission lists and
 * GameData's stars, then pages the chapter list. A click either pages that list or, on an unlocked
 * tile, sets the career level and mode and loads the next scene.
 */
using UnityEngine;

/// <summary>
/// Story mode: chapter pages of mission tiles set from the saved stars; an unlocked tile starts its
/// mission. Opens on the page of the latest unlocked mission.
/// </summary>
public class UIChapter : UIBase
{
	public UIChapterGetter uiGetter;

	public static UIChapter instance;

	protected void Awake()
	{
		// A second copy only warns and leaves the first as instance; its own OnDestroy then leaves
		// instance untouched.
		if (instance != null && instance != this)
		{
			Debug.LogWarning(instance.name + " instance should be singleton!");
		}
		else
		{
			instance = this;
		}
	}

	protected void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}

	protected override void internalCreateUI()
	{
		GameObject obj = this.creator.createUI(base.transform, this.prefabName);
		if (obj != null)
		{
			this.uiGetter = obj.GetComponent<UIChapterGetter>();
		}
	}

	protected override MonoBehaviour internalGetUIGetter()
	{
		return this.uiGetter;
	}

	protected override void internalSetUIGetterNull()
	{
		this.uiGetter = null;
	}

	/// <summary>
	/// The list slides its own transform, which its Start would set only on the next frame.
	/// </summary>
	protected override void onInternalUIInit()
	{
		base.onInternalUIInit();
		uiGetter.chapterList.transformRoot = uiGetter.chapterList.transform;
	}

	private UIChapterMissionItem getTile(int mission)
	{
		// Page is mission / MISSION_COUNT_PER_CHAPTER and tile is the remainder: with 6 per
		// chapter, mission 13 is tile 1 on page 2.
		return uiGetter.chapterHolders[mission / GameController.MISSION_COUNT_PER_CHAPTER].items[mission % GameController.MISSION_COUNT_PER_CHAPTER];
	}

	public override void show()
	{
		base.show();
		// The ascending loop leaves the highest unlocked index here; with none unlocked it stays 0
		// and page 0 opens.
		int latest = 0;
		for (int m = 0; m < GameController.missionTypeList.Length; m++)
		{
			bool isUnlocked = GameController.isMissionUnlocked(m);
			if (isUnlocked)
			{
				latest = m;
			}
			UIChapterMissionItem tile = getTile(m);
			// A locked tile gets state 0 instead of its mission type.
			tile.setStateView(isUnlocked ? GameController.missionTypeList[m] : 0, GameController.missionNightModeList[m]);
			tile.setStars(GameData.missionStarList[m]);
			tile.txtNum.text = (m + 1).ToString();
		}
		uiGetter.chapterList.showChapter(latest / GameController.MISSION_COUNT_PER_CHAPTER);
	}

	public override void showImp()
	{
		base.showImp();
		UIHead.instance.showImp();
	}

	public override void onButtonClick(MyButton bt)
	{
		base.onButtonClick(bt);
		if (bt == uiGetter.btNext)
		{
			uiGetter.chapterList.move2next();
		}
		else if (bt == uiGetter.btLast)
		{
			uiGetter.chapterList.move2last();
		}
		for (int m = 0; m < GameController.missionTypeList.Length; m++)
		{
			// The unlock check makes clicks on locked tiles do nothing.
			if (bt == getTile(m).btMission && GameController.isMissionUnlocked(m))
			{
				GameController.setCareerLevel(m);
				GameController.gameMode = GameMode.CAREER;
				GameController.mainMenuOutMode = 1;
				GameController.loadNextScene();
			}
		}
	}
}
