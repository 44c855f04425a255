/*
 * Inspector-assigned references for the settings screen: exit, audio toggle, reset and
 * control-scheme buttons, three sliders, the highway control group and the on/off textures used
 * for toggle buttons.
 */
using UnityEngine;

public class UISettingGetter : MonoBehaviour
{
	public MyButton btExit;
	
	public MyButton btSound;
	public MyButton btMusic;
	public MyButton btResetData;
	
	public MyButton btCtrlGravity;
	public MyButton btCtrlButton;
	
	
	public MySlider sliderMusic;
	public MySlider sliderSound;
	public MySlider silderSensitivity;
	
	public GameObject ojHighwayCtrl;
	
	public Texture[] texSelectedList;
	public Texture[] texGravityCtrlList;
	public Texture[] texBtCtrlList;
}
