using UnityEngine;

/// <summary>
/// Coin store: the coin packs bought through the platform and the player's coins. Full screen from
/// the header, a dialog in the highway stage.
/// </summary>
public class UIStore : UIBase
{
	public UIStoreGetter uiGetter;

	public static UIStore instance;

	private static readonly int[] packMoneyList = new int[] { 2000, 5000, 15000, 40000 };
	private static readonly string[] packPriceList = new string[] { "$0.99", "$1.99", "$4.99", "$9.99" };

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
			this.uiGetter = obj.GetComponent<UIStoreGetter>();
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
		for (int i = 0; i < packMoneyList.Length; i++)
		{
			uiGetter.txtNumList[i].text = packMoneyList[i].ToString();
			uiGetter.txtPriceList[i].text = packPriceList[i];
		}
		refreshMoney(GameData.money);
	}

	/// <summary>
	/// The label exists only while the store shows; show reads the coins again.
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
		if (bt == uiGetter.btBack)
		{
			// Going back destroys a getter built from the prefab, so nothing else is read.
			MonoInstance<UISwitcher>.instance.backToLastUI();
			return;
		}
		for (int i = 0; i < packMoneyList.Length; i++)
		{
			if (bt == uiGetter.btBuyList[i])
			{
				Platform.buyMoney("coins_" + packMoneyList[i], packMoneyList[i]);
			}
		}
	}
}
