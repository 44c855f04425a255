using UnityEngine;

/// <summary>
/// The run has ended: its coins and items go into the saved data; the complete and failed screens
/// restart, go on or leave.
/// </summary>
public class H_GameStateOver : State<H_GameStateController>
{
	private H_GameStateOver() { }

	static H_GameStateOver instance;

	public static H_GameStateOver getInstance()
	{
		if (instance == null)
		{
			instance = new H_GameStateOver();
		}
		return instance;
	}

	public override void enter(H_GameStateController owner)
	{
		GameData.money += owner.moneyAdd;
		GameData.healthBags += owner.healthBagsAdd;
		GameData.handGrenades += owner.handGrenadeAdd;
		GameData.landmines += owner.landmineAdd;
		if (owner.isEndless)
		{
			GameData.endless_H_max_distance = System.Math.Max(GameData.endless_H_max_distance, (int)H_Taximeter.instance.distance);
		}
		GameData.saveAllData();
	}

	public override void onMessage(H_GameStateController owner, Telegram telegram) { }

	public override void onButtonDown(H_GameStateController owner, MyButton bt) { }

	public override void onButtonUp(H_GameStateController owner, MyButton bt) { }

	public override void onButtonClick(H_GameStateController owner, MyButton bt)
	{
		UIGameCompleteGetter complete = UIGameComplete.instance.uiGetter;
		UIGameFailedGetter failed = UIGameFailed.instance.uiGetter;
		if (complete != null && owner.hasResultAnimOver && bt == complete.btRetry
			|| failed != null && bt == failed.btRestart)
		{
			owner.reset();
			owner.startGame();
		}
		else if (complete != null && owner.hasResultAnimOver && bt == complete.btNext)
		{
			GameController.setCareerLevel(GameController.getCareerLevel() + 1);
			GameController.loadNextScene();
		}
		else if (failed != null && bt == failed.btExit)
		{
			GameController.backToMenu();
		}
	}

	/// <summary>
	/// Back closes a dialog over the result screens and does nothing on them.
	/// </summary>
	public override bool onBackPress(H_GameStateController owner)
	{
		UIBase ui = MonoInstance<UISwitcher>.instance.getCurrentUI(true);
		return ui != UIGameComplete.instance && ui != UIGameFailed.instance;
	}

	public override void update(H_GameStateController owner, float deltaTime) { }
}
