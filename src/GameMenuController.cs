/*
 * Sets up the menu scene: the first screen stack appears at once or after a delay, and a purchase
 * callback is registered that credits money. Each frame, Escape closes a small full-screen
 * overlay, opens the exit dialog from the main menu, or steps back through the UI history;
 * isLockBackButton blocks the last two.
 */
using UnityEngine;

public class GameMenuController : MonoInstance<GameMenuController>
{
    public bool isLockBackButton;

    private void Start()
    {
        Debug.Log("Platform.lanuchWaitTime :: " + Platform.lanuchWaitTime);

        GameController.init();
        if (Platform.hasWaitFakeLoadingOver)
        {
            this.startGame();
        }
        else
        {
            // Invoke finds the method by its string name, so renaming startGame silently stops the
            // delayed start.
            Invoke("startGame", Platform.lanuchWaitTime);
        }
        GameController.onBuyMoney = new GameController.OnBuyMoney(this.onBuyMoney);
    }


    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // The overlay takes priority unless the exit dialog is showing; returning keeps one
            // press from also going back a screen.
            if (Platform.isFullScreenSmallShowing() && MonoInstance<UISwitcher>.instance.getCurrentUI(true) != UIExitGameDialog.instance)
            {
                Platform.hideFullScreenSmall();
                return;
            }
        }
        if (MonoInstance<UISwitcher>.instance.getCurrentUI(true) == UIMainMenu.instance)
        {
            if (UIMainMenu.instance.isReadyAcceptBackButton() && !this.isLockBackButton && Input.GetKeyDown(KeyCode.Escape))
            {
                MonoInstance<UISwitcher>.instance.changeUI(UIExitGameDialog.instance);
            }
        }
        else if ((MonoInstance<UISwitcher>.instance.getCurrentUI(true) != UIDailyBonus.instance) && (!this.isLockBackButton && Input.GetKeyDown(KeyCode.Escape)))
        {
            // The daily bonus screen is excluded, so Escape never backs out of it.
            MonoInstance<UISwitcher>.instance.backToLastUI();
        }
    }

    private void startGame()
    {
        Debug.Log( "StartGame!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!" );
        Debug.Log( "Platform.hasWaitFakeLoadingOver!!!!!!!!!!!! :: " + Platform.hasWaitFakeLoadingOver );

        if (!Platform.hasWaitFakeLoadingOver)
        {
            Platform.disableFakeLoading();
            Platform.disableFeatureScreen();

            // Set so a later Start calls startGame at once instead of waiting again.
            Platform.hasWaitFakeLoadingOver = true;
        }

        // Mode 0 shows the main menu alone; 1 stacks the chapter screen on it, any other value the
        // game mode screen, so backing out returns to the main menu.
        if (GameController.mainMenuOutMode == 0)
        {
            MonoInstance<UISwitcher>.instance.initUI(UIMainMenu.instance, CommonUISwitchAnimType.UP_DOWN_DOOR);
        }
        else if (GameController.mainMenuOutMode == 1)
        {
            MonoInstance<UISwitcher>.instance.initUIWithStack(new UIBase[] { UIMainMenu.instance, UIChapter.instance }, CommonUISwitchAnimType.UP_DOWN_DOOR);
        }
        else
        {
            MonoInstance<UISwitcher>.instance.initUIWithStack(new UIBase[] { UIMainMenu.instance, UIGameMode.instance }, CommonUISwitchAnimType.UP_DOWN_DOOR);
        }
        UIHead.instance.refreshMoney(GameData.money);
        MonoInstance<AudioController>.instance.play(AudioType.MENU);
    }

    public void onBuyMoney(int _money)
    {
        // Reached through GameController.onBuyMoney; the new total is saved, then shown in both
        // the store and the header.
        GameData.money += _money;
        GameData.saveAllData();

        UIStore.instance.refreshMoney(GameData.money);
        UIHead.instance.refreshMoney(GameData.money);
        MonoInstance<AudioController>.instance.play(AudioType.GET_MONEY);
    }
}
