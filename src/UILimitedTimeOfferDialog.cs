using UnityEngine;

/// <summary>
/// Limited-time offer: discounted coin packs bought through the platform, with the time left
/// counting down and the player's coins kept current while it shows.
/// </summary>
public class UILimitedTimeOfferDialog : UIDialogBase
{
	public UILimitedTimeOfferDialogGetter uiGetter;

	public static UILimitedTimeOfferDialog instance;

	private static readonly int[] packMoneyList = new int[] { 15000, 40000 };
	private static readonly string[] packOldPriceList = new string[] { "$4.99", "$9.99" };
	private static readonly string[] packPriceList = new string[] { "$1.99", "$4.99" };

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
			this.uiGetter = obj.GetComponent<UILimitedTimeOfferDialogGetter>();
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

	/// <summary>
	/// Seconds as "HH:MM:SS", e.g. 3725 -> "01:02:05".
	/// </summary>
	public string getRemainTimeStr(int seconds)
	{
		return string.Format("{0:00}:{1:00}:{2:00}", seconds / 3600, seconds / 60 % 60, seconds % 60);
	}

	public override void show()
	{
		base.show();
		for (int i = 0; i < packMoneyList.Length; i++)
		{
			uiGetter.txtNumList[i].text = packMoneyList[i].ToString();
			uiGetter.txtOldPriceList[i].text = packOldPriceList[i];
			uiGetter.txtPriceList[i].text = packPriceList[i];
		}
		Update();
	}

	/// <summary>
	/// Runs while the dialog is the current screen.
	/// </summary>
	private void Update()
	{
		uiGetter.txtTime.text = getRemainTimeStr(Platform.getRemainLimitedTime());
		uiGetter.txtMoney.text = GameData.money.ToString();
	}

	public override void onButtonClick(MyButton bt)
	{
		base.onButtonClick(bt);
		if (bt == uiGetter.btCancel)
		{
			// Going back destroys a getter built from the prefab, so nothing else is read.
			MonoInstance<UISwitcher>.instance.backToLastUI();
			return;
		}
		for (int i = 0; i < packMoneyList.Length; i++)
		{
			if (bt == uiGetter.btBuyList[i])
			{
				Platform.buyMoney("offer_coins_" + packMoneyList[i], packMoneyList[i]);
			}
		}
	}
}
