/*
 * Holds the pause menu's resume, restart, quit and option buttons.
 */
using UnityEngine;

public class UIPauseGetter : MonoBehaviour {
	public MyButton btResume;
	public MyButton btRestart;
	public MyButton btQuit;
	public MyButton btOption;
}
