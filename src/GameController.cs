using UnityEngine;

/// <summary>
/// Game-wide settings, the career missions and moving between scenes.
/// </summary>
public class GameController
{
	public static bool isLog = false;
	public static bool isParseData = true;
	public static bool isAddTutorial = true;
	public static bool isHomePressPauseGame = true;

	public static bool isUnityAdsFetchCompleted
	{
		get { return Platform.isVideoAvailable(); }
	}

	public static GameMode gameMode = GameMode.CAREER;

	/// <summary>
	/// What the menu opens on top of the main menu: 0 nothing, 1 the chapters, 2 the game modes.
	/// </summary>
	public static int mainMenuOutMode = 0;

	public const int MISSION_COUNT_PER_CHAPTER = 5;

	/// <summary>
	/// Missions are played in order; the endless modes open once this many are completed.
	/// </summary>
	public const int ENDLESS_UNLOCK_MISSION_COUNT = 3;

	public const int MISSION_TYPE_GUNNER = 1;
	public const int MISSION_TYPE_HIGHWAY = 2;

	public static int[] missionTypeList = new int[] {
		2, 1, 1, 2, 1,
		1, 2, 1, 1, 2,
		1, 1, 2, 1, 2,
		1, 2, 1, 1, 2 };

	public static bool[] missionNightModeList = new bool[] {
		false, false, false, true, false,
		false, false, true, false, true,
		false, true, false, false, true,
		false, true, false, true, true };

	public static int[] missionBonusList = new int[] {
		100, 100, 150, 150, 200,
		200, 250, 250, 300, 300,
		350, 350, 400, 400, 450,
		450, 500, 500, 600, 800 };

	/// <summary>
	/// Coins of the daily bonus for days 1 to 5; later days repeat day 5.
	/// </summary>
	public static int[] dailyBonusMoneyList = new int[] { 100, 200, 300, 500, 1000 };

	public delegate void OnBuyMoney(int money);

	/// <summary>
	/// The current scene's handler of coins bought through the platform.
	/// </summary>
	public static OnBuyMoney onBuyMoney;

	public static bool willAutoShowLimitedTimeOffer = false;
	public static bool willAutoShowRateDialog = false;

	/// <summary>
	/// What the last completed mission unlocked, empty when nothing.
	/// </summary>
	public static string endGameUnlockHint = "";

	private static int careerLevel = 0;

	private static bool hasInit = false;

	public static void init()
	{
		if (hasInit)
		{
			return;
		}
		hasInit = true;
		GameData.loadAllData();
	}

	public static int getCareerLevel()
	{
		return careerLevel;
	}

	public static void setCareerLevel(int level)
	{
		careerLevel = Mathf.Clamp(level, 0, missionTypeList.Length - 1);
	}

	/// <summary>
	/// The first mission is always open; each other opens once the one before has a star.
	/// </summary>
	public static bool isMissionUnlocked(int mission)
	{
		return mission == 0 || GameData.missionStarList[mission - 1] > 0;
	}

	public static bool isEndlessModeUnlocked()
	{
		return GameData.missionStarList[ENDLESS_UNLOCK_MISSION_COUNT - 1] > 0;
	}

	/// <summary>
	/// Save Me costs 500 more each time it is used in a run: 500, 1000, 1500.
	/// </summary>
	public static int getSaveMePrice(int saveMeCount)
	{
		return 500 * (saveMeCount + 1);
	}

	public static bool hasCurrentMissionFreeLottery()
	{
		return GameData.missionFreeLotteryList[careerLevel];
	}

	public static void useCurrentMissionFreeLottery()
	{
		GameData.missionFreeLotteryList[careerLevel] = true;
	}

	/// <summary>
	/// Keeps the best stars; a first pass unlocks the next mission. After a first pass the
	/// limited-time offer shows while it runs, otherwise the rate dialog once per mission until
	/// the game is rated.
	/// </summary>
	public static void completeCurrentMission(int starCount)
	{
		bool isFirstPass = GameData.missionStarList[careerLevel] == 0;
		if (starCount > GameData.missionStarList[careerLevel])
		{
			GameData.missionStarList[careerLevel] = starCount;
		}

		endGameUnlockHint = "";
		if (isFirstPass)
		{
			if (careerLevel + 1 == ENDLESS_UNLOCK_MISSION_COUNT)
			{
				endGameUnlockHint = "Endless Mode Unlocked!";
			}
			else if (careerLevel + 1 < missionTypeList.Length)
			{
				endGameUnlockHint = "Mission " + (careerLevel + 2) + " Unlocked!";
			}
		}

		willAutoShowLimitedTimeOffer = isFirstPass && Platform.getRemainLimitedTime() > 0;
		willAutoShowRateDialog = !willAutoShowLimitedTimeOffer && !GameData.hasMissionRateList[careerLevel];
		if (willAutoShowRateDialog)
		{
			GameData.hasMissionRateList[careerLevel] = true;
		}
		GameData.saveAllData();
	}

	/// <summary>
	/// Loads the stage of the chosen endless mode, or of the current career mission.
	/// </summary>
	public static void loadNextScene()
	{
		bool isGunner = gameMode == GameMode.ENDLESS_G
			|| (gameMode == GameMode.CAREER && missionTypeList[careerLevel] == MISSION_TYPE_GUNNER);
		Application.LoadLevel(isGunner ? "gunner" : "highway");
	}

	/// <summary>
	/// Leaves a stage for the menu, opening the screen the stage was started from.
	/// </summary>
	public static void backToMenu()
	{
		Time.timeScale = 1;
		mainMenuOutMode = gameMode == GameMode.CAREER ? 1 : 2;
		Application.LoadLevel("menu");
	}
}
