using UnityEngine;

/// <summary>
/// Inspector references of the coin store; the lists are paired by index, one entry per pack.
/// </summary>
public class UIStoreGetter : MonoBehaviour
{
	public MyButton btBack;

	public MyButton[] btBuyList;
	public GUIText[] txtPriceList;
	public GUIText[] txtNumList;

	public GUIText txtMoney;
}
