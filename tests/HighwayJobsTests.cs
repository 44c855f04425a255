/*
 * Drives the highway level from the career or endless entry screen through running, pickups,
 * pausing, winning, failing, buying a save or a fill-up, and restarting. Each test starts on fresh
 * saved data through Play.start, which can be seeded by a before action, and most reach the
 * running state through the playing helper. Assertions read labels, the switcher's top screen,
 * saved PlayerPrefs and the platform call log.
 */
using UnityEngine;
using Xunit;

public class HighwayJobsTests
{
    static H_GameStateController game { get { return H_GameStateController.instance; } }

    /// <summary>
    /// Opens the highway, waits for the entry screen, presses Play and lets one second run, so the
    /// HUD reads 31M; before runs ahead of the save, as in Play.start.
    /// </summary>
    static void playing(System.Action before = null)
    {
        Play.start("highway", before);
        Play.run("wait 0.1", "click btPlay", "wait 1");
    }

    [Fact]
    public void careerEntryShowsTheMissionTasksOnceWelcomedAndItsNight()
    {
        Play.start("highway");
        Play.run("wait 0.1");
        Assert.Equal("Mission 1", Play.text("txtTitle"));
        Assert.False(Play.visible("txtTaskNames0"));
        Assert.Contains("audio: HIGH_WAY", Program.show());
        // Career level 3 is the zero-based index behind the title Mission 4; that mission runs at
        // night with the fog texture off.
        Play.start("highway", () => { GameData.tutorialCompleteList[(int)TutorialType.H_WELCOM] = true; GameController.setCareerLevel(3); });
        Play.run("wait 0.1");
        Assert.Equal("Mission 4", Play.text("txtTitle"));
        Assert.Equal("Collect 200 coins", Play.text("txtTaskNames0"));
        Assert.Equal("30", Play.text("txtTaskConditions1"));
        Assert.Equal(NightMode.State.NIGHT, NightMode.instance.state);
        Assert.False(game.ojFog.guiTexture.enabled);
    }

    [Fact]
    public void endlessEntryHasNoTasks()
    {
        Play.start("highway", () => GameController.gameMode = GameMode.ENDLESS_H);
        Play.run("wait 0.1");
        Assert.True(game.isEndless);
        Assert.False(Play.visible("ojTasks"));
        // The fog is on exactly when the drawn endless stage is in daytime.
        Assert.Equal(game.isNightMode, !game.ojFog.guiTexture.enabled);
    }

    [Fact]
    public void playStartsTheRunWithTheHudAndTheCarDriving()
    {
        playing();
        Assert.Equal(H_UIPlaying.instance, Play.top);
        Assert.Equal("31M", Play.text("txtDistance"));
        Assert.Contains(AudioController.instance.GetComponentsInChildren<AudioSource>(true), s => s.clipName == "CAR_LAUNCH");
    }

    [Fact]
    public void pickupsCountAtOnceOrWhenTheirFlightEndsOldestFirst()
    {
        playing();
        var two = new Vector2(2, 2);
        // Six pickups burst from the origin, each with a value and a count range; money, grenades
        // and landmines rise by 2 at once, while health bags count only when their flight ends, so
        // their label goes from x3 to x5 after a second.
        game.onBonus(Vector3.zero, new float[] { 1, 1, 1, 1, 0.5f, 1 }, new[] { two, two, two, two, new Vector2(0.3f, 0.3f), two });
        Assert.Equal(2, game.moneyAdd);
        Assert.Equal(2, game.handGrenadeAdd);
        Assert.Equal(2, game.landmineAdd);
        Assert.Equal(0, game.healthBagsAdd);
        Assert.Equal("x3", Play.text("txtHealthBagNum"));
        Play.run("wait 1");
        Assert.Equal("x5", Play.text("txtHealthBagNum"));
        Assert.Equal(2, H_Car.instance.speedUpCount);
    }

    [Fact]
    public void pauseFromButtonBackKeyOrFocusStopsTimeAndResumes()
    {
        playing();
        Play.run("click btPause");
        // Pausing stops game time and disables the car, and the options page opened from pause is
        // the highway variant with the control-button toggle.
        Assert.Equal(0, Time.timeScale);
        Assert.False(H_Car.instance.enabled);
        Play.run("click btOption");
        Assert.Equal(UISetting.ShowState.HIGHWAY_SETTING, UISetting.instance.showState);
        Assert.True(Play.visible("btCtrlButton"));
        Play.run("key escape", "click btResume", "wait 0.5");
        Assert.Equal(1, Time.timeScale);
        Assert.True(H_Car.instance.enabled);
        Play.run("key escape");
        Assert.Equal(UIPause.instance, Play.top);
        // Escape resumes, and a focus loss then pauses again without any click.
        Play.run("key escape", "wait 0.1", "focus false");
        Assert.True(game.isPauseGame);
        Play.run("click btQuit", "wait 0.1");
        Assert.Equal("menu", Engine.loadedScene);
        // Quitting loads the menu scene, which shows the chapter screen after its 2 s start-up.
        Play.run("wait 2");
        Assert.Equal(UIChapter.instance, Play.top);
    }

    [Fact]
    public void passingGivesStarsBonusFreeLotteryAndBlocksInputDuringTheResults()
    {
        playing(() => GameData.tutorialCompleteList[(int)TutorialType.H_WELCOM] = true);
        game.moneyAdd = 200;
        H_Collector.instance.totalKilledZombieCount = 30;
        Play.run("wait 0.5");
        game.onGameOver(true);
        Play.run("wait 2.1");
        Assert.Equal(UIGameComplete.instance, Play.top);
        // While the results play, all input is ignored, so the Retry click below changes nothing.
        Assert.True(UIWidget.isAllIgnoreInput);
        Assert.Equal(3, GameData.missionStarList[0]);
        Assert.Equal(1, GameData.remainRotateTableCount);
        Assert.True(Play.visible("imgFreeLottery"));
        // 800 is the fresh 500 plus the +300 shown on the complete screen.
        Assert.Equal(800, PlayerPrefs.GetInt("money"));
        Play.run("click btRetry");
        Assert.Equal(UIGameComplete.instance, Play.top);
        Play.run("wait 8");
        Assert.False(UIWidget.isAllIgnoreInput);
        Assert.Equal(UILimitedTimeOfferDialog.instance, Play.top);
        Assert.Equal("Mission 2 Unlocked!", Play.text("txtUnlockHint"));
        Assert.Equal("+300", Play.text("UIGameComplete/txtMoney"));
    }

    [Fact]
    public void failingOffersSaveMeThenTheStoreOrTheFailedScreen()
    {
        playing(() => GameData.money = 600);
        game.onGameOver(false);
        Play.run("wait 2.1");
        // The seeded 600 coins cover the 500-coin save, which leaves 100 and resumes the run.
        Assert.Equal("500 Save Me?", Play.text("txtContent"));
        Play.run("click btOk", "wait 0.2");
        Assert.Equal(100, GameData.money);
        Assert.Equal(H_UIPlaying.instance, Play.top);
        Assert.True(H_Car.instance.enabled);
        game.onGameOver(false);
        // With only 100 coins left, accepting the second offer opens the store; backing out and
        // then declining leads to the failed screen.
        Play.run("wait 2.1", "click btOk");
        Assert.Equal(UIStore.instance, Play.top);
        Play.run("click btBack", "click btCancel", "wait 0.1");
        Assert.Equal(UIGameFailed.instance, Play.top);
        Play.run("wait 5");
        Assert.Equal(H_UIPlaying.distance2Str((int)H_Taximeter.instance.distance), Play.text("txtDistance"));
    }

    [Fact]
    public void endlessFailureShowsTheDistanceRecordAndKeepsTheBest()
    {
        // The stored best of 10 is below the 31 M covered, so 31 becomes the record and is saved.
        playing(() => { GameController.gameMode = GameMode.ENDLESS_H; GameData.endless_H_max_distance = 10; });
        game.onGameOver(false);
        Play.run("wait 2.1", "click btCancel", "wait 5");
        Assert.Equal("Best: 31M", Play.text("txtRecordBest"));
        Assert.Equal("Distance:31M", Play.text("txtRecordCurrent"));
        Assert.Equal(31, PlayerPrefs.GetInt("endless_H_max_distance"));
        Play.run("click btRestart", "wait 0.5");
        game.onGameOver(false);
        Play.run("wait 2.1", "click btCancel", "wait 5");
        Assert.Equal("Distance:" + H_UIPlaying.distance2Str((int)H_Taximeter.instance.distance), Play.text("txtRecordCurrent"));
    }

    [Fact]
    public void fillUpCostsFiveHundredThenTwoThousand()
    {
        playing(() => GameData.money = 3000);
        // After paying 500, the next press leaves the car's speed-up count at 0, and the press
        // after that asks 2000.
        Play.run("click btSpeedUp");
        Assert.Equal("500 Fill Up?", Play.text("txtContent"));
        Play.run("click btOk");
        Assert.Equal(2500, GameData.money);
        Play.run("wait 0.1", "click btSpeedUp");
        Assert.Equal(0, H_Car.instance.speedUpCount);
        Play.run("wait 0.1", "click btSpeedUp");
        Assert.Equal("2000 Fill Up?", Play.text("txtContent"));
    }

    [Fact]
    public void restartFromPauseFailedOrCompleteStartsAFreshRun()
    {
        playing();
        Play.run("click btPause", "click btRestart", "wait 0.1");
        // A restart from pause starts over: 0.1 s into the new run the taximeter reads 4.
        Assert.Equal(4, (int)H_Taximeter.instance.distance);
        game.onGameOver(false);
        Play.run("wait 2.1", "click btCancel", "wait 0.1", "click btRestart", "wait 0.1");
        Assert.Equal(H_UIPlaying.instance, Play.top);
        // A restart from the failed screen clears the save-me count, and a retry from the complete
        // screen clears the collected money.
        Assert.Equal(0, game.saveMeCount);
        game.onGameOver(true);
        Play.run("wait 10", "click btRetry", "wait 0.1");
        Assert.Equal(H_UIPlaying.instance, Play.top);
        Assert.Equal(0, game.moneyAdd);
    }

    [Fact]
    public void endlessStagesSwitchDayAndNightByTheDrawnOrderWithTheFog()
    {
        Play.start("highway", () => GameController.gameMode = GameMode.ENDLESS_H);
        int nights = 0;
        for (int stage = 1; stage <= 3; stage++)
        {
            // Setting the stage and calling onNewStage runs stages 1 to 3 without driving; in
            // whatever order was drawn, one of the three is night, and NightMode follows each
            // stage.
            game.endlessStage = stage;
            game.onNewStage();
            nights += game.isNightMode ? 1 : 0;
            Assert.Equal(game.isNightMode ? NightMode.State.NIGHT : NightMode.State.DAY, NightMode.instance.state);
        }
        Assert.Equal(1, nights);
    }

    [Fact]
    public void doubleTapExcludesTheTopCornersUnderButtonControl()
    {
        Play.start("highway");
        Play.run("wait 0.1");
        Assert.True(game.isInDoubleTapRect(new Vector2(10, 10)));
        // With button control on, points near the top corners, (10,10) and (1270,100), no longer
        // count as a double tap, while the middle point (640,10) still does.
        GameData.isHighwayButtonCtrl = true;
        Assert.False(game.isInDoubleTapRect(new Vector2(10, 10)));
        Assert.False(game.isInDoubleTapRect(new Vector2(1270, 100)));
        Assert.True(game.isInDoubleTapRect(new Vector2(640, 10)));
    }

    [Fact]
    public void coinsBoughtDuringTheStageAreSavedAndShown()
    {
        playing();
        // The store is opened as a dialog over the run; a paid purchase of the second pack raises
        // 500 to 5500, which is saved and shown at once.
        UIStore.instance.isDialog = true;
        UISwitcher.instance.changeUI(UIStore.instance);
        NativePhone.setPurchasePaid(true);
        Play.run("click btBuyList1");
        Assert.Equal(5500, PlayerPrefs.GetInt("money"));
        Assert.Equal("5500", Play.text("UIStore/txtMoney"));
        UISwitcher.instance.changeUI(UIItemStoreDialog.instance);
        GameController.onBuyMoney(100);
        Assert.Equal("5600", Play.text("UIItemStoreDialog/txtMoney"));
    }
}
