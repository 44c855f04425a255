/*
 * A single shared state object, created on first getInstance, that the controller's state machine
 * holds before a run; it acts only on the prepare screen's Play click and on back, and leaves all
 * other events empty.
 */
using UnityEngine;

/// <summary>
/// The briefing before a run: Play starts it, back leaves for the menu.
/// </summary>
public class H_GameStatePrepare : State<H_GameStateController>
{
	private H_GameStatePrepare() { }

	static H_GameStatePrepare instance;

	public static H_GameStatePrepare getInstance()
	{
		if (instance == null)
		{
			instance = new H_GameStatePrepare();
		}
		return instance;
	}

	public override void enter(H_GameStateController owner) { }

	public override void onMessage(H_GameStateController owner, Telegram telegram) { }

	public override void onButtonDown(H_GameStateController owner, MyButton bt) { }

	public override void onButtonUp(H_GameStateController owner, MyButton bt) { }

	public override void onButtonClick(H_GameStateController owner, MyButton bt)
	{
		// The getter is null while the prepare prefab is not built, so the null check comes first.
		if (UIPrepare.instance.uiGetter != null && bt == UIPrepare.instance.uiGetter.btPlay)
		{
			owner.startGame();
		}
	}

	public override bool onBackPress(H_GameStateController owner)
	{
		GameController.backToMenu();
		// False reports the back press as handled here, so no further step back follows.
		return false;
	}

	public override void update(H_GameStateController owner, float deltaTime) { }
}
