/*
 * Holds the limited-time offer dialog's buttons, buy labels, old and new prices, counts, money and
 * time labels.
 */
using UnityEngine;

public class UILimitedTimeOfferDialogGetter : MonoBehaviour {
	public MyButton[] btBuyList;
	
	public GUIText[] labelBuyList;
	
	public MyButton btCancel;
		
	public GUIText[] txtOldPriceList;
	public GUIText[] txtPriceList;
	
	public GUIText[] txtNumList;
	
	public GUIText txtMoney;
	
	public GUIText txtTime;
}
