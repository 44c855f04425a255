/*
 * Checks the rules under every screen: the switcher's stack of screens and dialogs, how a screen
 * builds and drops its view, button input gating, the generic state machine, saving and resetting
 * game data, and counting daily-bonus days. Most tests start from Play for fresh saved data, while
 * the state machine runs alone with a log list as its owner.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RulesTests
{
    [Fact]
    public void switcherStacksScreensDialogsAndReturnsToAScreenAlreadyOnTheStack()
    {
        Play.menu();
        UISwitcher s = UISwitcher.instance;
        s.changeUI(UISetting.instance);
        Assert.False(UIMainMenu.instance.isShowing);
        // A change is animated, so the switcher reports changing until the 0.1 s wait below.
        Assert.True(s.isUIChanging);
        s.changeUI(UIRateDialog.instance);
        // A dialog opened over a screen keeps that screen showing but disables it until the dialog
        // closes.
        Assert.True(UISetting.instance.isShowing);
        Assert.False(UISetting.instance.enabled);
        Play.run("wait 0.1");
        Assert.False(s.isUIChanging);
        Assert.True(UIRateDialog.instance.enabled);
        s.backToLastUI();
        Play.run("wait 0.1");
        Assert.Equal(UISetting.instance, Play.top);
        Assert.True(UISetting.instance.enabled);
        s.changeUI(UIStore.instance);
        // Changing to the main menu, which is already lower on the stack, hides the screens above
        // it, so back has nothing further to return to.
        s.changeUI(UIMainMenu.instance);
        Assert.False(UIStore.instance.isShowing);
        Assert.False(UISetting.instance.isShowing);
        s.backToLastUI();
        Assert.Equal(UIMainMenu.instance, Play.top);
        // Building the stack directly shows only its last screen; back then uncovers the main
        // menu.
        s.initUIWithStack(new UIBase[] { UIMainMenu.instance, UIGameMode.instance }, CommonUISwitchAnimType.UP_DOWN_DOOR);
        Assert.False(UIMainMenu.instance.isShowing);
        s.backToLastUI();
        Assert.True(UIMainMenu.instance.isShowing);
        Assert.False(UIGameMode.instance.isShowing);
    }

    [Fact]
    public void screenBuildsItsViewOnShowAndDropsItOnHideWhileASceneHeldViewStays()
    {
        Play.menu();
        Assert.Null(UISetting.instance.uiGetter);
        UISetting.instance.show();
        UISettingGetter view = UISetting.instance.uiGetter;
        Assert.True(UISetting.instance.hasInit);
        UISetting.instance.hide();
        Assert.Null(UISetting.instance.uiGetter);
        Assert.True(view == null);
        UISureDialog.instance.show();
        // A dialog whose view is held in the scene keeps the same view on hide and only
        // deactivates it.
        UISureDialogGetter held = UISureDialog.instance.uiGetter;
        UISureDialog.instance.hide();
        Assert.Same(held, UISureDialog.instance.uiGetter);
        Assert.False(held.gameObject.active);
    }

    [Fact]
    public void buttonFiresNothingWhenDisabledOrWhileAllInputIsIgnored()
    {
        Play.custom(() => { });
        MyButton bt = new GameObject("bt").AddComponent<MyButton>();
        int clicks = 0;
        bt.registerButtonClickEvent(b => clicks++);
        // Of the three clicks, only the first, on an enabled button with input allowed, fires.
        Engine.click(bt.gameObject);
        bt.setState(ButtonState.Disable);
        Engine.click(bt.gameObject);
        bt.setState(ButtonState.Normal);
        UIWidget.isAllIgnoreInput = true;
        Engine.click(bt.gameObject);
        UIWidget.isAllIgnoreInput = false;
        Assert.Equal(1, clicks);
    }

    class Recording : State<List<string>>
    {
        public string name;
        public override void enter(List<string> log) { log.Add(name + " enter"); }
        public override void exit(List<string> log) { log.Add(name + " exit"); }
        public override void onMessage(List<string> log, Telegram telegram) { }
        public override void onButtonDown(List<string> log, MyButton bt) { log.Add(name + " down"); }
        public override void onButtonUp(List<string> log, MyButton bt) { }
        public override void onButtonClick(List<string> log, MyButton bt) { log.Add(name + " click"); }
        /// <summary>
        /// Only the state named b reports the back press as handled.
        /// </summary>
        public override bool onBackPress(List<string> log) { return name == "b"; }
        public override void update(List<string> log, float deltaTime) { log.Add(name + " update"); }
    }

    [Fact]
    public void stateMachineRoutesToTheCurrentState()
    {
        var log = new List<string>();
        var machine = new StateMachine<List<string>>(log);
        machine.initState(new Recording { name = "a" });
        Assert.False(machine.handleBackPress());
        machine.changeState(new Recording { name = "b" });
        machine.handleButtonClick(null);
        machine.handleButtonDown(null);
        machine.update(0);
        machine.handleHomePress();
        Assert.True(machine.handleBackPress());
        // The log shows a's exit before b's enter, and each event reaches only the current state;
        // the home press adds nothing.
        Assert.Equal(new[] { "a enter", "a exit", "b enter", "b click", "b down", "b update" }, log);
    }

    [Fact]
    public void gameDataIsSavedLoadedBackAndReset()
    {
        Play.start("menu");
        PlayerPrefs.SetInt("dailyBonusDays", 4);
        GameData.money = 42;
        GameData.missionStarList[3] = 2;
        GameData.isHighwayButtonCtrl = true;
        GameData.saveAllData();
        GameData.money = 0;
        GameData.missionStarList[3] = 0;
        GameData.loadAllData();
        Assert.Equal(42, GameData.money);
        Assert.Equal(2, GameData.missionStarList[3]);
        Assert.True(GameData.isHighwayButtonCtrl);
        GameData.resetData();
        Assert.Equal(500, GameData.money);
        // The -1 default shows the key is present and reset to 0, while the daily-bonus count
        // survives the reset.
        Assert.Equal(0, PlayerPrefs.GetInt("missionStar3", -1));
        Assert.Equal(4, PlayerPrefs.GetInt("dailyBonusDays"));
        // The default music volume normalises to 0.8.
        Assert.Equal(0.8f, GameData.getNormalizeMusicVolum(), 3);
    }

    [Fact]
    public void dailyBonusDayCountsDaysInARow()
    {
        Play.start("menu");
        int today = (int)(DateTime.Today.Ticks / TimeSpan.TicksPerDay);
        // On fresh data the bonus may show once; asking again on the same day gives false, and the
        // day stays 1.
        Assert.True(Platform.canShowDailyBonus());
        Assert.Equal(1, Platform.getDailyBonusDay());
        Assert.False(Platform.canShowDailyBonus());
        Assert.Equal(1, Platform.getDailyBonusDay());
        // A last visit yesterday continues the streak to day 2; a visit two days ago breaks it
        // back to day 1.
        PlayerPrefs.SetInt("dailyBonusLastDay", today - 1);
        Assert.Equal(2, Platform.getDailyBonusDay());
        PlayerPrefs.SetInt("dailyBonusLastDay", today - 2);
        Assert.Equal(1, Platform.getDailyBonusDay());
    }
}
