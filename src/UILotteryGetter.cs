/*
 * Holds inspector-assigned references for the lottery screen: its buttons, money and price labels,
 * result displays, the rotating table and its renderers, bonus textures and bonus labels. It has
 * no logic of its own; other code reads these fields to drive the screen.
 */
using UnityEngine;

public class UILotteryGetter : MonoBehaviour
{
	public MyButton btStore;
	public MyButton btBack;
	public MyButton btOnceMore;
	public MyButton btClaim;
	
	public GUIText txtMoney;
	public GUIText txtOnceMorePrice;
	public GUIText txtResultNum;

	public GUITexture imgResult;
	
	public GameObject ojReultHolderAll;
	public GameObject[] ojResultHolders;
	public GUIText[] txtResultNums;
	
	
	
	public GUITexture imgWhat;
	
	
	public TextMesh[] txtBonusNum;
	public RotateTable rotateTable;
	
	public Texture[] texBonusList;
	
	public	Renderer[] otherRenders;
	public  Renderer[] rotateTablePlaneList;
	public  Renderer[] itemIconRenders;
	public	Renderer rotateTableLight;
	
	public  Material matRotateTablePlaneClone;//clone of mat, just for change transparent
	public	Material matTxtBonusClone;//clone of mat, just for change transparent
	
	public GUIText txtRemainCount;
	
	public GUIText txtTip;
}
