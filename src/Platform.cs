using UnityEngine;
using System;

/// <summary>
/// The game's side of the phone: session flags, the daily bonus and limited-time offer dates,
/// and the ad, analytics, store and rating calls handed to the native side.
/// </summary>
public class Platform
{
	public static float lanuchWaitTime = 1.5f;

	public static bool hasWaitFakeLoadingOver = false;
	public static bool hasMainMenuShowFullScreen = false;
	public static bool hasShowDailyBonus = false;

	/// <summary>
	/// The offer runs for a day from the game's first start.
	/// </summary>
	public const int LIMITED_TIME_SECONDS = 24 * 3600;

	private static bool isSmallShowing = false;

	private static int today()
	{
		return (int)(DateTime.Today.Ticks / TimeSpan.TicksPerDay);
	}

	/// <summary>
	/// True until the daily bonus has been shown today.
	/// </summary>
	public static bool canShowDailyBonus()
	{
		return PlayerPrefs.GetInt("dailyBonusLastDay", 0) != today();
	}

	/// <summary>
	/// Days in a row the bonus was taken, today included: 1 on a first day or after a day missed.
	/// </summary>
	public static int getDailyBonusDay()
	{
		int lastDay = PlayerPrefs.GetInt("dailyBonusLastDay", 0);
		int days = PlayerPrefs.GetInt("dailyBonusDays", 0);
		if (lastDay != today())
		{
			days = lastDay == today() - 1 ? days + 1 : 1;
		}
		PlayerPrefs.SetInt("dailyBonusLastDay", today());
		PlayerPrefs.SetInt("dailyBonusDays", days);
		PlayerPrefs.Save();
		return days;
	}

	/// <summary>
	/// Seconds left of the limited-time offer, 0 once it has run out.
	/// </summary>
	public static int getRemainLimitedTime()
	{
		long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		if (!PlayerPrefs.HasKey("limitedTimeStart"))
		{
			PlayerPrefs.SetString("limitedTimeStart", now.ToString());
			PlayerPrefs.Save();
		}
		long start = long.Parse(PlayerPrefs.GetString("limitedTimeStart"));
		return (int)Math.Max(0, LIMITED_TIME_SECONDS - (now - start));
	}

	public static void disableFakeLoading()
	{
		NativePhone.call("disableFakeLoading");
	}

	public static void disableFeatureScreen()
	{
		NativePhone.call("disableFeatureScreen");
	}

	public static void showFeatureView()
	{
		NativePhone.call("showFeatureView");
	}

	public static void hideFeatureView()
	{
		NativePhone.call("hideFeatureView");
	}

	public static bool willShowFullScreenSamll()
	{
		return NativePhone.isAdReady();
	}

	public static void showFullScreenSmall()
	{
		isSmallShowing = NativePhone.showAd("small") || isSmallShowing;
	}

	public static void showFullScreenSmallExit()
	{
		isSmallShowing = NativePhone.showAd("exit") || isSmallShowing;
	}

	public static bool isFullScreenSmallShowing()
	{
		return isSmallShowing;
	}

	public static void hideFullScreenSmall()
	{
		NativePhone.call("hideFullScreenSmall");
		isSmallShowing = false;
	}

	public static bool isVideoAvailable()
	{
		return NativePhone.isVideoAvailable();
	}

	/// <summary>
	/// A watched video is confirmed by the header's video check dialog.
	/// </summary>
	public static void ShowUnityAds()
	{
		if (NativePhone.showVideo())
		{
			UIHead.instance.showVideoCheckDialog();
		}
	}

	/// <summary>
	/// Buys a coin pack from the phone's store; a paid one hands the coins to the scene.
	/// </summary>
	public static void buyMoney(string item, int money)
	{
		if (NativePhone.purchase(item) && GameController.onBuyMoney != null)
		{
			GameController.onBuyMoney(money);
		}
	}

	public static void rating()
	{
		NativePhone.call("rating");
	}

	public static void showMoreGames()
	{
		NativePhone.call("showMoreGames");
	}

	public static void quitGame()
	{
		NativePhone.call("quitGame");
	}

	public static void flurryEvent_onDailyBonus(int day)
	{
		NativePhone.call("analytics dailyBonus " + day);
	}

	public static void flurryEvent_onEnterHighway(int level)
	{
		NativePhone.call("analytics enterHighway " + level);
	}

	public static void flurryEvent_onEnterHighwayEndless()
	{
		NativePhone.call("analytics enterHighwayEndless");
	}

	public static void flurryEvent_onExitHighway(int level, bool hasPassed)
	{
		NativePhone.call("analytics exitHighway " + level + " " + hasPassed);
	}
}
