/*
 * Holds the store dialog's scene references: buy and cancel buttons, price, count and money
 * labels, item images and textures, per-item object groups with count labels, and buy-hint
 * animations.
 */
using UnityEngine;

public class UIItemStoreDialogGetter : MonoBehaviour {
	
	public MyButton[] btBuyList;
	public MyButton btCancel;
		
	public GUIText[] txtPriceList;
	public GUIText[] txtNumList;
	
	public GUIText txtMoney;
	
	public GUITexture[] imgItemList;
	public Texture[] texItemList;
	
	public GameObject[] ojHealthBags;
	public GameObject[] ojHandGrenades;
	public GameObject[] ojLandmins;
	
	public GUIText[] txtHealthBagNumList;
	public GUIText[] txtHandGrenadeNumList;
	public GUIText[] txtLandmineNumList;
	
	public Animation[] animBuyHintList;
	public GUIText[] txtBuyHintNumList;
}
