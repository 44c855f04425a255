using UnityEngine;

/// <summary>
/// The run: routes the HUD, the pause screen and the speed-up purchase dialog to the controller,
/// and lets the car drive again once a switch back to the HUD has ended.
/// </summary>
public class H_GameStatePlaying : State<H_GameStateController>
{
	private H_GameStatePlaying() { }

	static H_GameStatePlaying instance;

	public static H_GameStatePlaying getInstance()
	{
		if (instance == null)
		{
			instance = new H_GameStatePlaying();
		}
		return instance;
	}

	public override void enter(H_GameStateController owner) { }

	public override void onMessage(H_GameStateController owner, Telegram telegram) { }

	public override void onButtonDown(H_GameStateController owner, MyButton bt) { }

	public override void onButtonUp(H_GameStateController owner, MyButton bt) { }

	public override void onButtonClick(H_GameStateController owner, MyButton bt)
	{
		UISwitcher switcher = MonoInstance<UISwitcher>.instance;
		H_UIPlayingGetter hud = H_UIPlaying.instance.uiGetter;
		UIPauseGetter pause = UIPause.instance.uiGetter;
		UISureDialogGetter sure = UISureDialog.instance.uiGetter;
		if (hud != null && bt == hud.btPause)
		{
			pauseGame(owner);
		}
		else if (hud != null && bt == hud.btSpeedUp)
		{
			if (H_Car.instance.speedUpCount > 0)
			{
				H_Car.instance.useSpeedUp();
			}
			else
			{
				owner.showSpeedUpPurcaseSure();
			}
		}
		else if (pause != null && bt == pause.btResume)
		{
			switcher.backToLastUI();
			owner.resumeGame();
		}
		else if (pause != null && bt == pause.btRestart)
		{
			owner.reset();
			owner.resumeGame();
			owner.startGame();
		}
		else if (pause != null && bt == pause.btQuit)
		{
			GameController.backToMenu();
		}
		else if (pause != null && bt == pause.btOption)
		{
			UISetting.instance.showState = UISetting.ShowState.HIGHWAY_SETTING;
			switcher.changeUI(UISetting.instance);
		}
		else if (sure != null && bt == sure.btOk)
		{
			if (pay(owner.getSpeedUpPrice()))
			{
				owner.buySpeedUpCount++;
				H_Car.instance.addSpeedUp(1);
				switcher.backToLastUI();
			}
		}
		else if (sure != null && bt == sure.btCancel)
		{
			switcher.backToLastUI();
		}
	}

	/// <summary>
	/// Back on the HUD pauses; on the pause screen it resumes; elsewhere it steps back.
	/// </summary>
	public override bool onBackPress(H_GameStateController owner)
	{
		UIBase ui = MonoInstance<UISwitcher>.instance.getCurrentUI(true);
		if (ui == H_UIPlaying.instance)
		{
			pauseGame(owner);
			return false;
		}
		if (ui == UIPause.instance)
		{
			owner.resumeGame();
		}
		return true;
	}

	public override void onHomePress(H_GameStateController owner)
	{
		if (!owner.isPauseGame)
		{
			pauseGame(owner);
		}
	}

	/// <summary>
	/// continueGame leaves the car disabled; it drives again once the HUD is back and settled.
	/// </summary>
	public override void update(H_GameStateController owner, float deltaTime)
	{
		UISwitcher switcher = MonoInstance<UISwitcher>.instance;
		if (!switcher.isUIChanging && switcher.getCurrentUI(true) == H_UIPlaying.instance && !owner.isPauseGame && !H_Car.instance.enabled)
		{
			H_Car.instance.enabled = true;
		}
	}

	static void pauseGame(H_GameStateController owner)
	{
		owner.pauseGame();
		MonoInstance<UISwitcher>.instance.changeUI(UIPause.instance);
	}

	/// <summary>
	/// Pays the price from the saved coins; short of coins it opens the store as a dialog and
	/// returns false.
	/// </summary>
	public static bool pay(int price)
	{
		if (GameData.money < price)
		{
			UIStore.instance.isDialog = true;
			MonoInstance<UISwitcher>.instance.changeUI(UIStore.instance);
			return false;
		}
		GameData.money -= price;
		GameData.saveAllData();
		return true;
	}
}
