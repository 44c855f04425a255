/*
 * Top bar with coins, a store button, a back button and a pair of ad buttons, only one of which is
 * active at a time. refreshMoney stores the coin count even while no prefab is loaded, and showImp
 * writes it once the bar is shown, along with the ad buttons set from GameController's fetch flag.
 * Clicks open the store, go back, play a Unity ad, or close the video check dialog, whose OK
 * button showVideoCheckDialog routes here.
 */
using UnityEngine;

public class UIHead : UIBase
{
	public UIHeadGetter uiGetter;

	private int coins;

	public static UIHead instance;

	public UIHead()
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
			// Only the accepted instance updates the ad buttons; a header built later from its
			// prefab gets them in showImp.
			if (this.uiGetter != null)
			{
				this.ResetUnityAdsBtn(GameController.isUnityAdsFetchCompleted);
			}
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
			this.uiGetter = obj.GetComponent<UIHeadGetter>();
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

	public override void onButtonClick(MyButton bt)
	{
		base.onButtonClick(bt);
		// Comparing against the current UI keeps the store from being opened over itself; it opens
		// as a full screen, not as a dialog.
		if (bt == this.uiGetter.btStore && MonoInstance<UISwitcher>.instance.getCurrentUI(true) != UIStore.instance)
		{
			UnityEngine.MonoBehaviour.print("Fun");
			UIStore.instance.isDialog = false;
			MonoInstance<UISwitcher>.instance.changeUI(UIStore.instance);
		}
		if (bt == this.uiGetter.btBack)
		{
			MonoInstance<UISwitcher>.instance.backToLastUI();
		}
		if (bt == this.uiGetter.unityAdsEnableBtn)
		{
			Platform.ShowUnityAds();
		}
		// Every click reaches this check, so P_UIVideoCheckDialog.instance and its uiGetter must
		// be set whenever the bar is clicked.
		if (bt == P_UIVideoCheckDialog.instance.uiGetter.btOk)
		{
			MonoInstance<UISwitcher>.instance.backToLastUI();
		}
	}

	public void showVideoCheckDialog()
	{
		P_UIVideoCheckDialog.instance.showDialog(new MyButton.ButtonEvent(this.onButtonClick));
	}

	public override void showImp()
	{
		base.showImp();
		this.refreshMoney(this.coins);
		this.ResetUnityAdsBtn(GameController.isUnityAdsFetchCompleted);
	}

	public void ResetUnityAdsBtn(bool flag)
	{
		if (!flag)
		{
			this.uiGetter.unityAdsEnableBtn.gameObject.SetActiveRecursively(false);
			this.uiGetter.unityAdsDisableBtn.gameObject.SetActiveRecursively(true);
		}
		else
		{
			this.uiGetter.unityAdsEnableBtn.gameObject.SetActiveRecursively(true);
			this.uiGetter.unityAdsDisableBtn.gameObject.SetActiveRecursively(false);
		}
	}

	public void refreshMoney(int _coins)
	{
		this.coins = _coins;
		if (this.uiGetter != null)
		{
			this.uiGetter.txtCoins.text = this.coins.ToString();
		}
	}
}
