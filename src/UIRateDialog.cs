/// <summary>
/// Rating prompt dialog whose static instance keeps the first awakened copy. Rate returns to the
/// previous UI, marks every entry of GameData.hasMissionRateList true and saves before opening the
/// platform rating; Later only returns to the previous UI. As a UIDialogBase, it receives these
/// clicks only when no owner UI is set, since otherwise button events go to the owner.
/// </summary>
public class UIRateDialog : UIDialogBase
{
	public UIRateDialogGetter uiGetter;

	public static UIRateDialog instance;

	public UIRateDialog()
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
			this.uiGetter = obj.GetComponent<UIRateDialogGetter>();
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
		if (bt == this.uiGetter.btRate)
		{
			MonoInstance<UISwitcher>.instance.backToLastUI();
			for (int i = 0; i < GameData.hasMissionRateList.Length; i++)
			{
				GameData.hasMissionRateList[i] = true;
			}
			GameData.saveAllData();
			Platform.rating();
		}
		else if (bt == this.uiGetter.btLater)
		{
			MonoInstance<UISwitcher>.instance.backToLastUI();
		}
	}
}
