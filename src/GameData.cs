/*
 * Holds the player's progress and settings in static fields. loadAllData reads each one from
 * PlayerPrefs, falling back to a new player's default, and saveAllData writes them all back and
 * flushes. resetData deletes the keys read so far, reloads and saves. Booleans are stored as 1 or
 * 0. The mission arrays are sized by GameController.missionBonusList and the tutorial flags by
 * TutorialType's values, and saveAllData indexes those arrays, so loadAllData must have run first.
 */
using UnityEngine;

/// <summary>
/// The player's saved data, kept in PlayerPrefs.
/// </summary>
public class GameData
{
	public static int money;
	public static int healthBags;
	public static int handGrenades;
	public static int landmines;
	public static int remainRotateTableCount;

	/// <summary>
	/// Starts false for a new player, since its default is 0.
	/// </summary>
	public static bool hasFirstEnterGame;

	public static bool isMusicOn;
	public static bool isSoundOn;
	/// <summary>
	/// Volumes and sensitivity are kept as 0..100.
	/// </summary>
	public static int musicVolum;
	public static int soundVolum;
	public static int gunnerSensitivity;
	public static bool isHighwayButtonCtrl;

	/// <summary>
	/// Best endless results, kept here so they survive between runs.
	/// </summary>
	public static int endless_G_max_waves;
	public static int endless_H_max_distance;

	/// <summary>
	/// Best stars per mission, where 0 means not yet passed; GameController unlocks the next
	/// mission once an entry is above 0.
	/// </summary>
	public static int[] missionStarList;
	public static bool[] missionFreeLotteryList;
	public static bool[] hasMissionRateList;
	public static bool[] tutorialCompleteList;

	/// <summary>
	/// Every key this class has read, so a reset removes its data and no other.
	/// </summary>
	private static System.Collections.Generic.HashSet<string> keys = new System.Collections.Generic.HashSet<string>();

	/// <summary>
	/// Records every key it reads, which is how keys learns what resetData may delete.
	/// </summary>
	private static int getInt(string key, int defaultValue)
	{
		keys.Add(key);
		return PlayerPrefs.GetInt(key, defaultValue);
	}

	public static float getNormalizeMusicVolum()
	{
		return musicVolum / 100f;
	}

	public static float getNormalizeSoundVolum()
	{
		return soundVolum / 100f;
	}

	public static float getNormalizeGunnerSensitivity()
	{
		return gunnerSensitivity / 100f;
	}

	public static void loadAllData()
	{
		money = getInt("money", 500);
		healthBags = getInt("healthBags", 3);
		handGrenades = getInt("handGrenades", 3);
		landmines = getInt("landmines", 3);
		remainRotateTableCount = getInt("remainRotateTableCount", 0);
		// Only a stored 1 reads as true; any other stored number reads as false.
		hasFirstEnterGame = getInt("hasFirstEnterGame", 0) == 1;
		isMusicOn = getInt("isMusicOn", 1) == 1;
		isSoundOn = getInt("isSoundOn", 1) == 1;
		// Default 80 on the 0..100 scale, which getNormalizeMusicVolum turns into 0.8.
		musicVolum = getInt("musicVolum", 80);
		soundVolum = getInt("soundVolum", 80);
		gunnerSensitivity = getInt("gunnerSensitivity", 50);
		isHighwayButtonCtrl = getInt("isHighwayButtonCtrl", 0) == 1;
		endless_G_max_waves = getInt("endless_G_max_waves", 0);
		endless_H_max_distance = getInt("endless_H_max_distance", 0);

		// One entry per mission: with 20 bonuses, keys run from missionStar0 to missionStar19, and
		// likewise for the other two lists.
		int missionCount = GameController.missionBonusList.Length;
		missionStarList = new int[missionCount];
		missionFreeLotteryList = new bool[missionCount];
		hasMissionRateList = new bool[missionCount];
		for (int i = 0; i < missionCount; i++)
		{
			missionStarList[i] = getInt("missionStar" + i, 0);
			missionFreeLotteryList[i] = getInt("missionFreeLottery" + i, 0) == 1;
			hasMissionRateList[i] = getInt("hasMissionRate" + i, 0) == 1;
		}
		// One flag per TutorialType value, indexed by position and stored as tutorialComplete0,
		// tutorialComplete1 and so on.
		tutorialCompleteList = new bool[System.Enum.GetValues(typeof(TutorialType)).Length];
		for (int i = 0; i < tutorialCompleteList.Length; i++)
		{
			tutorialCompleteList[i] = getInt("tutorialComplete" + i, 0) == 1;
		}
	}

	public static void saveAllData()
	{
		PlayerPrefs.SetInt("money", money);
		PlayerPrefs.SetInt("healthBags", healthBags);
		PlayerPrefs.SetInt("handGrenades", handGrenades);
		PlayerPrefs.SetInt("landmines", landmines);
		PlayerPrefs.SetInt("remainRotateTableCount", remainRotateTableCount);
		PlayerPrefs.SetInt("hasFirstEnterGame", hasFirstEnterGame ? 1 : 0);
		PlayerPrefs.SetInt("isMusicOn", isMusicOn ? 1 : 0);
		PlayerPrefs.SetInt("isSoundOn", isSoundOn ? 1 : 0);
		PlayerPrefs.SetInt("musicVolum", musicVolum);
		PlayerPrefs.SetInt("soundVolum", soundVolum);
		PlayerPrefs.SetInt("gunnerSensitivity", gunnerSensitivity);
		PlayerPrefs.SetInt("isHighwayButtonCtrl", isHighwayButtonCtrl ? 1 : 0);
		PlayerPrefs.SetInt("endless_G_max_waves", endless_G_max_waves);
		PlayerPrefs.SetInt("endless_H_max_distance", endless_H_max_distance);
		for (int i = 0; i < missionStarList.Length; i++)
		{
			PlayerPrefs.SetInt("missionStar" + i, missionStarList[i]);
			PlayerPrefs.SetInt("missionFreeLottery" + i, missionFreeLotteryList[i] ? 1 : 0);
			PlayerPrefs.SetInt("hasMissionRate" + i, hasMissionRateList[i] ? 1 : 0);
		}
		for (int i = 0; i < tutorialCompleteList.Length; i++)
		{
			PlayerPrefs.SetInt("tutorialComplete" + i, tutorialCompleteList[i] ? 1 : 0);
		}
		// Without this flush the values set above may not reach the save file.
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Back to a new player's data, saved at once.
	/// </summary>
	public static void resetData()
	{
		// Only keys getInt has read are deleted, so a reset before any load deletes nothing.
		foreach (string key in keys)
		{
			PlayerPrefs.DeleteKey(key);
		}
		// With the keys gone every field takes its default again, such as money 500 and three of
		// each item, and saveAllData then writes those defaults.
		loadAllData();
		saveAllData();
	}
}
