using UnityEngine;

/// <summary>
/// One-time hints; each shows once and is saved as completed.
/// </summary>
public class TutorialController : MonoInstance<TutorialController>
{
	public const float HINT_TIME = 3f;

	public bool isTutorialCompleted(TutorialType type)
	{
		return GameData.tutorialCompleteList[(int)type];
	}

	private void completeTutorial(TutorialType type, string hint)
	{
		if (isTutorialCompleted(type))
		{
			return;
		}
		GameData.tutorialCompleteList[(int)type] = true;
		GameData.saveAllData();
		MonoInstance<InfoHintController>.instance.showTxt(hint, HINT_TIME);
	}

	public void onMainMenuShowAndEnlessHint()
	{
		completeTutorial(TutorialType.ENDLESS_HINT, "Endless Mode is open!");
	}

	public void onUIModeEnter()
	{
		completeTutorial(TutorialType.MODE_SELECT, "Survive as long as you can");
	}

	/// <summary>
	/// The welcome hint waits on the prepare screen and is completed once the run starts.
	/// </summary>
	public void onHighwayEnter()
	{
		if (GameController.isAddTutorial && !isTutorialCompleted(TutorialType.H_WELCOM))
		{
			MonoInstance<InfoHintController>.instance.showTxt("Welcome to the highway! Press Play to drive", HINT_TIME);
		}
	}

	public void onHighwayStart()
	{
		completeTutorial(TutorialType.H_WELCOM, "Tilt to steer, run over the zombies");
	}

	public void onGameComplete()
	{
		completeTutorial(TutorialType.GAME_COMPLETE, "Finish the tasks to earn more stars");
	}
}
