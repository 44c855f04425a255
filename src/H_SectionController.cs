using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Ends the road: a career run passes at the end of its level's sections; in endless mode each
/// stage ends at the end of its own sections and the next stage begins.
/// </summary>
public class H_SectionController : MonoInstance<H_SectionController>
{
	public H_LevelData levelData;

	/// <summary>
	/// Endless: the distance at which the current stage began.
	/// </summary>
	float stageStartDistance;

	void Awake()
	{
		base.Awake();
		levelData = H_Data.getLevelData(GameController.getCareerLevel());
	}

	public void reset()
	{
		stageStartDistance = 0;
	}

	void Update()
	{
		H_GameStateController controller = H_GameStateController.instance;
		if (controller.hasOver)
		{
			return;
		}
		float distance = H_Taximeter.instance.distance;
		if (controller.isEndless)
		{
			float stageLength = getLength(H_Data.getEndlessSections(controller.endlessStage));
			if (distance - stageStartDistance >= stageLength)
			{
				stageStartDistance += stageLength;
				controller.endlessStage++;
				controller.onNewStage();
			}
		}
		else if (distance >= getLength(levelData.sections))
		{
			controller.onGameOver(true);
		}
	}

	static float getLength(IEnumerable<H_SectionData> sections)
	{
		float length = 0;
		foreach (H_SectionData section in sections)
		{
			length += section.length;
		}
		return length;
	}
}
