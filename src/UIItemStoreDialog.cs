using UnityEngine;

/// <summary>
/// Item store dialog: the player's coins and a way out.
/// </summary>
public class UIItemStoreDialog : UIDialogBase
{
	public UIItemStoreDialogGetter uiGetter;

	public static UIItemStoreDialog instance;

	protected void Awake()
	{
		if (instance != null && instance != this)
		{
			Debug.LogWarning(instance.name + " instance should be singleton!");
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
		GameObject obj = this.creator.createUI(base.transform, this.prefabName);
		if (obj != null)
		{
			this.uiGetter = obj.GetComponent<UIItemStoreDialogGetter>();
		}
	}

	protected override MonoBehaviour internalGetUIGetter()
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
		refreshMoney(GameData.money);
	}

	/// <summary>
	/// The label exists only while the dialog shows; show reads the coins again.
	/// </summary>
	public void refreshMoney(int coins)
	{
		if (uiGetter != null)
		{
			uiGetter.txtMoney.text = coins.ToString();
		}
	}

	public override void onButtonClick(MyButton bt)
	{
		base.onButtonClick(bt);
		if (bt == uiGetter.btCancel)
		{
			MonoInstance<UISwitcher>.instance.backToLastUI();
		}
	}
}
