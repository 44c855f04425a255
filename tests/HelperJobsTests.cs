/*
 * Checks gunner and shared helper code that runs without a highway level: the in-play HUD, the
 * game-over tally, the highway tables and their text parser, the animation queue, the quality
 * choice and the pause screen's platform calls. Screens with no scene of their own are built
 * inside Play.custom, and time is moved by Play.run waits or by engine steps. The endless tables,
 * the resources folder and the screen size are put back after a test replaces them, because all
 * tests share one static state.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class HelperJobsTests
{
    [Fact]
    public void gunnerHudShowsBarsCountsKillsWavesAndSlidesItsTaskHint()
    {
        Play.custom(() =>
        {
            new GameObject("UISwitcher").AddComponent<UISwitcher>();
            new GameObject("Radar").AddComponent<Radar>();
            new GameObject("GameStateController").AddComponent<GameStateController>();
            UIPlaying ui = new GameObject("UIPlaying").AddComponent<UIPlaying>();
            ui.prefabName = "UIPlaying";
            // Straight-line curves make the hint's slide follow elapsed time directly, and the
            // expected x further down depends on that.
            ui.curveTaskShow = ui.curveTaskHide = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
        });
        UIPlaying hud = UIPlaying.instance;
        hud.updateMagazine(5, 10);
        hud.refreshHandGrenadeNum(0);
        hud.refreshLandmineNum(2);
        hud.updateWaves(2, 5);
        UISwitcher.instance.initUI(hud);
        Play.run("wait 0.1");
        Assert.Equal(64, hud.uiGetter.imgAmmoProgress.pixelInset.width);
        Assert.Equal("+", Play.text("txtHandGrenadeNum"));
        Assert.Equal("x2", Play.text("txtLandmineNum"));
        Assert.Equal("WAVES:2/5", Play.text("txtWaves"));
        hud.updateKilled(3);
        Assert.True(hud.uiGetter.txtKilled.animation.isPlaying);
        hud.flashScreenBlood();
        Assert.True(hud.uiGetter.imgSceenBlood.animation.isPlaying);
        hud.uiGetter.imgSceenBlood.animation.Stop();
        // The blood animation was stopped first, so it staying stopped shows that flashScreenBlood
        // starts nothing once the game is over.
        GameStateController.instance.hasOver = true;
        hud.flashScreenBlood();
        Assert.False(hud.uiGetter.imgSceenBlood.animation.isPlaying);
        hud.showTaskHint("Kill 30 zombies");
        Play.run("wait 1.5");
        // Taken 1.5 s after the hint appears: Lerp(-0.51, 0, 15/28) is about -0.237, where 15/28
        // equals 1.5 s over 2.8 s.
        Assert.Equal(Mathf.Lerp(-0.51f, 0, 15f / 28), hud.uiGetter.transTaskHint.position.x, 3);
        Play.run("wait 3");
        Assert.False(Play.visible("transTaskHint"));
        hud.lockRocketButton(true);
        Assert.True(hud.uiGetter.imgRocketLock.enabled);
        hud.hideItemPack(true);
        Assert.False(Play.visible("ojItemPack"));
    }

    [Fact]
    public void gameOverScreenCountsUpAfterTheEntryAnimationsWithTheWavesRecord()
    {
        Play.start("highway");
        Play.run("wait 0.1");
        UIGameFailed failed = UIGameFailed.instance;
        // The tally reads 0 half a second in and shows the given 5 kills and x3 landmines only
        // after a further 2.6 s.
        failed.refreshResultStat(100, 5, 20, 1, 2, 3);
        failed.isShowRecord = failed.isNewRecord = true;
        failed.refreshRocordWaves(7, 9);
        UISwitcher.instance.initUI(failed);
        Play.run("wait 0.5");
        Assert.Equal("0", Play.text("txtKilled"));
        Assert.Equal("Best: 9", Play.text("txtRecordBest"));
        Play.run("wait 2.6");
        Assert.Equal("5", Play.text("txtKilled"));
        Assert.Equal("x3", Play.text("txtLandmine"));
        Assert.Equal("Waves Survived: 7", Play.text("txtRecordCurrent"));
        Assert.True(failed.uiGetter.imgNewRecord.animation.isPlaying);
    }

    [Fact]
    public void highwayTablesClampTheirIndicesAndTakeParsedData()
    {
        // Indices outside a table still give an existing entry: -1 gives the same object as 0, and
        // 9 the same as 1.
        Assert.Same(H_Data.getLevelData(0), H_Data.getLevelData(-1));
        Assert.Same(H_Data.getLevelData(1), H_Data.getLevelData(9));
        Assert.Same(H_Data.getZombieProperty(2, 9), H_Data.getZombieProperty(7, 3));
        Assert.Same(H_Data.endless_DataList[0], H_Data.getEndlessSections(4));
        var p = new[] { new H_ZombieProperty(1, 0, 0, null, null), new H_ZombieProperty(2, 0, 0, null, null) };
        var group = new H_ZombiePropertyGroup(p, new[] { 10 });
        // With the single threshold 10, levels below 10 use the first property and level 10 uses
        // the second.
        Assert.Same(p[0], group.getPropertyByLevel(9));
        Assert.Same(p[1], group.getPropertyByLevel(10));
        string folder = Directory.CreateTempSubdirectory().FullName;
        Resources.folder = folder;
        Assert.Null(DataParser.parseH_Level());
        // Two stages split by = lines after a # comment line; each row has nine ;-separated
        // fields, the first read as the section length and the pair 7:8 as the road-block interval
        // range.
        File.WriteAllText(Path.Combine(folder, "Endless_Highway.txt"), "# stage 0\n=\n500; 50; 1:2; 1,0,0; 3:4; 5:6; 1,0,0; 7:8; 20\n=\n" +
            "600; 60; 1:2; 1,0,0; 3:4; 5:6; 1,0,0; 7:8; 25\n");
        // Kept here and restored in finally because the parser replaces this shared static list.
        List<H_SectionData>[] builtIn = H_Data.endless_DataList;
        try
        {
            DataParser.parseEndless_Highway();
            Assert.Equal(2, H_Data.endless_DataList.Length);
            Assert.Equal(600, H_Data.getEndlessSections(5)[0].length);
            Assert.Equal(new Vector2(7, 8), H_Data.getEndlessSections(0)[0].roadBlockGroupIntervalRange);
        }
        finally
        {
            H_Data.endless_DataList = builtIn;
            Resources.folder = null;
        }
    }

    [Fact]
    public void animationHelperPlaysClipsInTurnAndEndsOnce()
    {
        Play.custom(() => { });
        Animation a = new GameObject("a").animation, b = new GameObject("b").animation;
        b["hit"].length = 0.3f;
        var started = new List<string>();
        int ends = 0;
        var helper = new AnimationHelper(s => started.Add(s.name), () => ends++);
        Assert.Equal(0.8f, helper.playAnimQueue(new List<Animation> { a, b }, new List<string> { "a", "hit" }), 3);
        // Forty steps of 0.05 s cover 2 s; after six steps (0.3 s) only the first clip has
        // started, and by the end both have started and the end callback has run once.
        for (int i = 0; i < 40; i++)
        {
            Engine.step(0.05f);
            helper.update(0.05f);
            if (i == 5) Assert.Equal(new[] { "a" }, started);
        }
        Assert.Equal(new[] { "a", "hit" }, started);
        Assert.Equal(1, ends);
    }

    [Theory]
    [InlineData(480, 320, QualityLevel.LOW)]
    [InlineData(600, 960, QualityLevel.MIDDLE)]
    [InlineData(1280, 720, QualityLevel.HIGH)]
    public void qualityFollowsTheLongerSide(int width, int height, QualityLevel level)
    {
        // Clearing the private isInit flag makes qualityLevel choose again from the size set next;
        // for example, 600x960 gives MIDDLE because its longer side is 960.
        typeof(GameQuality).GetField("isInit", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
        Screen.width = width;
        Screen.height = height;
        Assert.Equal(level, GameQuality.qualityLevel);
        Screen.width = 1280;
        Screen.height = 720;
    }

    [Fact]
    public void pauseScreenShowsTheFeatureViewWhileItShows()
    {
        Play.start("highway");
        UIPause.instance.show();
        Assert.Equal("showFeatureView", NativePhone.calls[NativePhone.calls.Count - 1]);
        UIPause.instance.hide();
        Assert.Equal("hideFeatureView", NativePhone.calls[NativePhone.calls.Count - 1]);
    }
}
