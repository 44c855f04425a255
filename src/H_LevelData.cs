/// <summary>
/// One highway mission: its sections in driving order and its tasks, the task kinds (see
/// H_TaskSystem) paired by index with the numbers to reach.
/// </summary>
public class H_LevelData
{
	public H_SectionData[] sections;
	public int[] levelTaskIndexList;
	public float[] levelTaskConditionList;

	public H_LevelData(H_SectionData[] _sections, int[] _levelTaskIndexList, float[] _levelTaskConditionList)
	{
		sections = _sections;
		levelTaskIndexList = _levelTaskIndexList;
		levelTaskConditionList = _levelTaskConditionList;
	}
}
