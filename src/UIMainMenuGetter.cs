/*
 * Inspector-assigned references for the main menu: its mode, setting, rate, more-games and offer
 * buttons, the endless-mode hint and the countdown label.
 */
using UnityEngine;

public class UIMainMenuGetter : MonoBehaviour
{
	public MyButton btStoryMode;
	public MyButton btEndlessMode;
	public MyButton btSetting;
	public MyButton btMoreGames;
	public MyButton btRate;
	public MyButton btTimeLimitedOffer;
	
	public GameObject ojEndlessHint;

	public GUIText txtTimeRemain;
	public GameObject ojSetting_Rate;
}
