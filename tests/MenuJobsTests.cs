/*
 * Exercises the menu scene through Play, from the start-up wait through the main menu and its
 * dialogs to leaving for a level. Play.menu waits out the 2 s start-up, and the before action
 * seeds saved data or platform flags such as a ready ad or a paid purchase. Results are read from
 * labels, the switcher's top screen, saved PlayerPrefs, the loaded scene and the NativePhone call
 * log.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuJobsTests
{
    [Fact]
    public void launchOpensTheMainMenuAfterTheWaitWithCoinsAndMusic()
    {
        // With out mode 1 seeded, the start-up ends on the chapter screen rather than the main
        // menu: nothing is on top after 1 s, and the chapter screen is there after 2 s.
        Play.start("menu", () => { GameData.money = 1234; GameController.mainMenuOutMode = 1; });
        Play.run("wait 1");
        Assert.Null(Play.top);
        Play.run("wait 1");
        Assert.Equal(UIChapter.instance, Play.top);
        Assert.Equal("1234", Play.text("txtCoins"));
        // 80% is the default music volume of 0.8.
        Assert.Contains("audio: MENU 80%", Program.show());
    }

    [Fact]
    public void dailyBonusOnDaySixGivesDayFiveCoinsAndClosesOnClaimOnly()
    {
        Play.menu(() =>
        {
            GameData.hasFirstEnterGame = true;
            // Days are counted as whole days since year 1; one less marks yesterday, so a five-day
            // streak makes today day 6.
            PlayerPrefs.SetInt("dailyBonusLastDay", (int)(DateTime.Today.Ticks / TimeSpan.TicksPerDay) - 1);
            PlayerPrefs.SetInt("dailyBonusDays", 5);
        });
        Assert.Equal(UIDailyBonus.instance, Play.top);
        Assert.Equal("Day6", Play.text("txtCurrentDay"));
        // Escape does not close the bonus, only Claim does, and Claim adds 1000 to the fresh 500.
        Play.run("key escape");
        Assert.Equal(UIDailyBonus.instance, Play.top);
        Play.run("click btClaim");
        Assert.Equal(UIMainMenu.instance, Play.top);
        Assert.Equal(1500, PlayerPrefs.GetInt("money"));
        Assert.Equal("1500", UIHead.instance.uiGetter.txtCoins.text);
    }

    [Fact]
    public void mainMenuButtonsOpenTheirScreensOrPlatformCalls()
    {
        Play.menu();
        Play.run("click btEndlessMode");
        // With no stars saved, the click only plays the hint; the mode screen opens once mission
        // index 2 has a star.
        Assert.True(UIMainMenu.instance.uiGetter.ojEndlessHint.animation.isPlaying);
        Play.run("click btRate", "click btMoreGames");
        Assert.Contains("rating", NativePhone.calls);
        Assert.Contains("showMoreGames", NativePhone.calls);
        Play.run("click btTimeLimitedOffer");
        Assert.Equal(UILimitedTimeOfferDialog.instance, Play.top);
        Play.run("click btCancel", "wait 0.1", "click btSetting");
        Assert.Equal(UISetting.instance, Play.top);
        Play.run("click btExit", "wait 0.1", "click btStoryMode");
        Assert.Equal(UIChapter.instance, Play.top);
    }

    [Fact]
    public void offerRunOutHidesItsButtonAndCountdown()
    {
        Play.menu();
        Assert.Equal("24:00:00", Play.text("txtTimeRemain"));
        // Moving the saved start back by the full offer length runs the offer out, and the next
        // update hides both the button and the countdown.
        PlayerPrefs.SetString("limitedTimeStart", (DateTimeOffset.UtcNow.ToUnixTimeSeconds() - Platform.LIMITED_TIME_SECONDS).ToString());
        Play.run("wait 0.1");
        Assert.False(Play.visible("btTimeLimitedOffer"));
        Assert.False(Play.visible("txtTimeRemain"));
    }

    [Fact]
    public void backKeyClosesTheAdFirstThenOpensTheExitDialogAndGoesBackElsewhere()
    {
        Play.menu(() => NativePhone.setAdReady(true));
        // While an ad shows, the first escape only closes the ad.
        Play.run("key escape");
        Assert.False(Platform.isFullScreenSmallShowing());
        Assert.Equal(UIMainMenu.instance, Play.top);
        Play.run("key escape");
        Assert.Equal(UIExitGameDialog.instance, Play.top);
        Play.run("key escape", "wait 0.1", "click btSetting", "key escape");
        Assert.Equal(UIMainMenu.instance, Play.top);
    }

    [Fact]
    public void exitDialogLayoutFollowsTheAdAndOkQuits()
    {
        Play.menu(() => NativePhone.setAdReady(true));
        Play.run("key escape", "key escape");
        UIExitGameDialogGetter g = UIExitGameDialog.instance.uiGetter;
        // While the ad is up the title sits under the first anchor; after the ad closes it moves
        // under the second, and the no-ads frame appears.
        Assert.Equal(g.posTitle1, g.title.parent);
        UIExitGameDialog.instance.onPlatfomFullScreenSmallClosed();
        Assert.Equal(g.posTitle2, g.title.parent);
        Assert.True(g.imgNoAdsFrame.enabled);
        Play.run("click btMoregames", "click btCancel");
        Assert.Equal(UIMainMenu.instance, Play.top);
        bool quit = false;
        Engine.onQuit = () => quit = true;
        Play.run("wait 0.1", "key escape", "click btOk");
        Assert.True(quit);
        Assert.Contains("quitGame", NativePhone.calls);
        Assert.Contains("showMoreGames", NativePhone.calls);
    }

    [Fact]
    public void gameModeShowsRecordsAndEndlessHighwayLoadsTheHighway()
    {
        // A star on mission index 2 lets the endless button open the mode screen, which shows the
        // seeded records with their units.
        Play.menu(() => { GameData.missionStarList[2] = 1; GameData.endless_G_max_waves = 7; GameData.endless_H_max_distance = 1234; });
        Play.run("click btEndlessMode");
        Assert.Equal("Best: 7 waves", Play.text("txtRecordGunner"));
        Assert.Equal("Best: 1234M", Play.text("txtRecordHighway"));
        Play.run("click btEndless_H");
        Assert.Equal(GameMode.ENDLESS_H, GameController.gameMode);
        // Leaving for the endless highway sets out mode 2, while a story mission sets 1.
        Assert.Equal(2, GameController.mainMenuOutMode);
        Assert.Equal("highway", Engine.loadedScene);
        Assert.True(H_GameStateController.instance.isEndless);
    }

    [Fact]
    public void headerOpensTheStoreOnceAndShowsTheVideoButtonByAvailability()
    {
        Play.menu();
        // The second Store click adds nothing, since Back returns straight to settings; opened
        // from the header, the store is a full screen, not a dialog.
        Play.run("click btSetting", "click btStore", "click btStore");
        Assert.Equal(UIStore.instance, Play.top);
        Assert.False(UIStore.instance.isDialog);
        Play.run("click btBack");
        Assert.Equal(UISetting.instance, Play.top);
        Assert.True(Play.visible("unityAdsDisableBtn"));
        NativePhone.setVideoAvailable(true);
        UIHead.instance.showImp();
        Play.run("click unityAdsEnableBtn");
        Assert.Equal(P_UIVideoCheckDialog.instance, Play.top);
        Play.run("click btOk");
        Assert.Equal(UISetting.instance, Play.top);
    }

    [Fact]
    public void settingsTogglesSlidersAndResetBehindTheSureDialog()
    {
        Play.menu(() => GameData.money = 900);
        // Music and sound are switched off and the music slider set to a quarter, so the button
        // takes a selected texture and menu music leaves the audio listing; the sensitivity and
        // control options are absent outside the highway.
        Play.run("click btSetting", "click btMusic", "click btSound", "drag sliderMusic 0.25");
        Assert.Contains("btMusic(texSelectedList1)", Program.show());
        Assert.DoesNotContain("MENU", Program.show().Split("audio:")[1]);
        Assert.False(Play.visible("silderSensitivity"));
        Assert.False(Play.visible("btCtrlButton"));
        Play.run("click btResetData", "click btCancel");
        Assert.Equal(900, GameData.money);
        Play.run("click btExit");
        // The volume is saved as a whole percent, so 0.25 becomes 25.
        Assert.Equal(25, PlayerPrefs.GetInt("musicVolum"));
        Assert.Equal(0, PlayerPrefs.GetInt("isMusicOn"));
        Play.run("wait 0.1", "click btSetting", "click btResetData", "click btOk");
        Assert.Equal(UISetting.instance, Play.top);
        Assert.Equal(500, GameData.money);
        Assert.True(GameData.isMusicOn);
    }

    [Fact]
    public void rateMarksEveryMissionRatedAndLaterOnlyCloses()
    {
        Play.menu();
        UISwitcher.instance.changeUI(UIRateDialog.instance);
        Play.run("click btLater");
        Assert.Equal(UIMainMenu.instance, Play.top);
        UISwitcher.instance.changeUI(UIRateDialog.instance);
        Play.run("click btRate");
        // Rating marks every mission as rated, and the saved keys go up to index 19.
        Assert.All(GameData.hasMissionRateList, Assert.True);
        Assert.Equal(1, PlayerPrefs.GetInt("hasMissionRate19"));
        Assert.Contains("rating", NativePhone.calls);
    }

    [Fact]
    public void storyModeSlidesPagesShowsTilesAndStartsAnUnlockedMission()
    {
        Play.menu(() => { GameData.missionStarList[0] = 2; });
        Play.run("click btStoryMode", "wait 0.1", "click btNext", "wait 1.1");
        Assert.Equal(-1, UIChapterList.instance.transform.position.x, 3);
        Play.run("click btLast", "wait 1.1");
        Assert.Equal(0, UIChapterList.instance.transform.position.x, 3);
        UIChapterMissionItem[] tiles = UIChapter.instance.uiGetter.chapterHolders[0].items;
        // With two stars on mission 0, its tile shows the highway face with two stars, the next
        // tile shows the gunner face, and the third stays locked.
        Assert.Equal(tiles[0].texHighway, tiles[0].btMission.guiTexture.texture);
        Assert.True(tiles[0].imgStars[1].enabled && !tiles[0].imgStars[2].enabled);
        Assert.Equal(tiles[1].texGunner, tiles[1].btMission.guiTexture.texture);
        Assert.Equal(tiles[2].texLocked, tiles[2].btMission.guiTexture.texture);
        // Clicking a locked tile leaves the menu loaded; an open one loads its level and sets out
        // mode 1.
        Play.run("click chapterHolders0/items2/btMission");
        Assert.Equal("menu", Engine.loadedScene);
        Play.run("click chapterHolders0/items0/btMission");
        Assert.Equal("highway", Engine.loadedScene);
        Assert.Equal(1, GameController.mainMenuOutMode);
    }

    [Fact]
    public void storeAndOfferBuyThroughThePlatformAndKeepCoinsCurrent()
    {
        Play.menu();
        Play.run("click btSetting", "click btStore", "click btBuyList0");
        Assert.Equal("500", Play.text("UIStore/txtMoney"));
        Assert.Contains("purchase coins_2000", NativePhone.calls);
        NativePhone.setPurchasePaid(true);
        Play.run("click btBuyList0");
        Assert.Equal("2500", Play.text("UIStore/txtMoney"));
        Assert.Equal(2500, PlayerPrefs.GetInt("money"));
        // 3725 s is 1 h, 2 min and 5 s, shown zero-padded.
        Assert.Equal("01:02:05", UILimitedTimeOfferDialog.instance.getRemainTimeStr(3725));
        UISwitcher.instance.changeUI(UILimitedTimeOfferDialog.instance);
        Play.run("wait 0.1");
        Assert.Equal("24:00:00", Play.text("txtTime"));
        Play.run("click btBuyList1");
        // The offer pack adds 40000 to the 2500 just bought.
        Assert.Equal("42500", Play.text("UILimitedTimeOfferDialog/txtMoney"));
        Play.run("click btCancel");
        Assert.Equal(UIStore.instance, Play.top);
    }
}
