/// <summary>
/// The properties of one zombie type, one per zombie level. Property i serves the career levels
/// below levelThresholds[i]; levels past the last threshold take the last property.
/// </summary>
public class H_ZombiePropertyGroup
{
	public H_ZombieProperty[] list;
	public int[] levelThresholds;

	public H_ZombiePropertyGroup(H_ZombieProperty[] _list, int[] _levelThresholds)
	{
		list = _list;
		levelThresholds = _levelThresholds;
	}

	public H_ZombieProperty getPropertyByLevel(int careerLevel)
	{
		int index = 0;
		while (index < levelThresholds.Length && careerLevel >= levelThresholds[index])
		{
			index++;
		}
		return getPropertyByZombieLevel(index);
	}

	public H_ZombieProperty getPropertyByZombieLevel(int index)
	{
		return list[UnityEngine.Mathf.Clamp(index, 0, list.Length - 1)];
	}
}
