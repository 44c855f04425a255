using UnityEngine;

/// <summary>
/// A career mission's tasks. A task index picks a kind from the table below; its progress is read
/// from the stage's counters each frame while a run goes on, and stops with the run (so the mission
/// bonus added at the end does not count).
///   0 coins collected (moneyAdd)    1 metres driven (H_Taximeter.distance)
///   2 health bags collected          3 zombies killed (H_Collector.totalKilledZombieCount)
/// </summary>
public class H_TaskSystem : MonoInstance<H_TaskSystem>
{
	static readonly string[] longNames = { "Collect {0} coins", "Drive {0}M", "Collect {0} health bags", "Kill {0} zombies" };
	static readonly string[] shortNames = { "Coins", "Distance", "Health Bags", "Kills" };

	int[] taskIndexList = new int[0];
	float[] conditionList = new float[0];
	float[] progressList = new float[0];

	bool isRunning;

	public void init(int[] _taskIndexList, float[] _conditionList)
	{
		taskIndexList = _taskIndexList;
		conditionList = _conditionList;
		progressList = new float[taskIndexList.Length];
	}

	public void onStartGame()
	{
		progressList = new float[taskIndexList.Length];
		isRunning = true;
	}

	public void onEndGame()
	{
		isRunning = false;
	}

	void Update()
	{
		if (!isRunning || H_GameStateController.instance.hasOver)
		{
			return;
		}
		for (int i = 0; i < taskIndexList.Length; i++)
		{
			progressList[i] = measure(taskIndexList[i]);
		}
	}

	static float measure(int kind)
	{
		H_GameStateController controller = H_GameStateController.instance;
		switch (kind)
		{
			case 0: return controller.moneyAdd;
			case 1: return H_Taximeter.instance.distance;
			case 2: return controller.healthBagsAdd;
			default: return H_Collector.instance.totalKilledZombieCount;
		}
	}

	static int kindOf(int taskIndex)
	{
		return Mathf.Clamp(taskIndex, 0, longNames.Length - 1);
	}

	public string[] getCurrentTaskLongNames()
	{
		string[] names = new string[taskIndexList.Length];
		for (int i = 0; i < names.Length; i++)
		{
			names[i] = string.Format(longNames[kindOf(taskIndexList[i])], (int)conditionList[i]);
		}
		return names;
	}

	public string[] getCurrentTaskShortNames()
	{
		return System.Array.ConvertAll(taskIndexList, index => shortNames[kindOf(index)]);
	}

	public string[] getCurrentTaskConditons()
	{
		return System.Array.ConvertAll(conditionList, condition => ((int)condition).ToString());
	}

	public string[] getCurrentTaskProgressStrs()
	{
		string[] strs = new string[taskIndexList.Length];
		for (int i = 0; i < strs.Length; i++)
		{
			strs[i] = (int)Mathf.Min(progressList[i], conditionList[i]) + "/" + (int)conditionList[i];
		}
		return strs;
	}

	public bool[] getCurrentTaskCompleteFlags()
	{
		bool[] flags = new bool[taskIndexList.Length];
		for (int i = 0; i < flags.Length; i++)
		{
			flags[i] = progressList[i] >= conditionList[i];
		}
		return flags;
	}

	public int getCurrentCompleteCount()
	{
		return System.Array.FindAll(getCurrentTaskCompleteFlags(), flag => flag).Length;
	}
}
