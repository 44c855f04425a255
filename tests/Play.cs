// Test helper: starts a scene as a new player would, on fresh in-memory saved data, and drives it
// with the example host's typed commands.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    /// <summary>
    /// Fresh saved data and session; before sets the saved data (or other state) the game then
    /// loads as it starts.
    /// </summary>
    public static void start(string scene, Action before = null)
    {
        PlayerPrefs.filePath = null;
        NativePhone.calls.Clear();
        NativePhone.setAdReady(false);
        NativePhone.setVideoAvailable(false);
        NativePhone.setPurchasePaid(false);
        Platform.hasWaitFakeLoadingOver = Platform.hasMainMenuShowFullScreen = Platform.hasShowDailyBonus = false;
        GameController.gameMode = GameMode.CAREER;
        GameController.mainMenuOutMode = 0;
        GameController.setCareerLevel(0);
        Time.timeScale = 1;
        UIWidget.isAllIgnoreInput = false;
        GameData.loadAllData();
        if (before != null) before();
        GameData.saveAllData();
        typeof(GameController).GetField("hasInit", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
        Scenes.setUp();
        Assert.True(Engine.loadScene(scene));
    }

    /// <summary>A scene of the test's own objects, for screens whose scene is not in the project.</summary>
    public static void custom(Action build)
    {
        start("menu");
        Engine.sceneBuilder = name => build;
        Engine.loadScene("custom");
    }

    /// <summary>The menu scene, waited until the main menu has run its start-up steps.</summary>
    public static void menu(Action before = null)
    {
        start("menu", before);
        run("wait 2");
    }

    public static string run(params string[] lines)
    {
        return string.Concat(lines.Select(Program.run));
    }

    public static UIBase top { get { return UISwitcher.instance.getCurrentUI(true); } }

    public static string text(string name)
    {
        return Program.find<GUIText>(name).text;
    }

    public static bool visible(string name)
    {
        return Program.find<Component>(name) != null;
    }
}
