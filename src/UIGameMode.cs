/*
 * Endless mode selection screen. show opens the platform feature view, writes the best gunner
 * waves and highway distance, and notifies the tutorial. hide closes the feature view and saves
 * all data. Each endless button sets mainMenuOutMode to 2 and sets its game mode before calling
 * loadNextScene.
 */
using UnityEngine;

public class UIGameMode : UIBase
{
	public UIGameModeGetter uiGetter;

	public static UIGameMode instance;

	public UIGameMode()
	{
	}

	protected void Awake()
	{
		if (instance != null && instance != this)
		{
			UnityEngine.Debug.LogWarning(instance.name + " instance should be singleton!");
		}
		else
		{
			instance = this;
		}
	}

	protected void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}

	protected override void internalCreateUI()
	{
		UnityEngine.GameObject obj = this.creator.createUI(base.transform, this.prefabName);
		if (obj != null)
		{
			this.uiGetter = obj.GetComponent<UIGameModeGetter>();
		}
	}

	protected override UnityEngine.MonoBehaviour internalGetUIGetter()
	{
		return this.uiGetter;
	}

	protected override void internalSetUIGetterNull()
	{
		this.uiGetter = null;
	}

	public override void show()
	{
		base.show();
		Platform.showFeatureView();
		this.uiGetter.txtRecordGunner.text = "Best: " + GameData.endless_G_max_waves + " waves";
		this.uiGetter.txtRecordHighway.text = "Best: " + H_UIPlaying.distance2Str(GameData.endless_H_max_distance);
		MonoInstance<TutorialController>.instance.onUIModeEnter();
	}

	public override void showImp()
	{
		base.showImp();
		// Shows UIHead's bar together with this screen.
		UIHead.instance.showImp();
	}

	public override void hide()
	{
		base.hide();
		Platform.hideFeatureView();
		GameData.saveAllData();
	}

	public override void onButtonClick(MyButton bt)
	{
		// The base handler runs first; any button other than the two endless ones does nothing
		// more here.
		base.onButtonClick(bt);
		if (bt == this.uiGetter.btEndless_G)
		{
			GameController.mainMenuOutMode = 2;
			GameController.gameMode = GameMode.ENDLESS_G;
			GameController.loadNextScene();
		}
		else if (bt == this.uiGetter.btEndless_H)
		{
			GameController.mainMenuOutMode = 2;
			GameController.gameMode = GameMode.ENDLESS_H;
			GameController.loadNextScene();
		}
	}
}
