using UnityEngine;

/// <summary>
/// One stretch of the highway: its length in metres and what is met along it. Ranges are
/// min..max in metres; probability lists are per zombie or road block type.
/// </summary>
public class H_SectionData
{
	public float length;
	public float safeLength;
	public Vector2 zombieIntervalRange;
	public float[] zombieTypeProbabilityList;
	public Vector2 zombieGroupIntervalRange;
	public Vector2 roadBlockIntervalRange;
	public float[] roadBlockTypeProbabilityList;
	public Vector2 roadBlockGroupIntervalRange;
	public float maxSpeed;

	public H_SectionData(float _length, float _safeLength, Vector2 _zombieIntervalRange, float[] _zombieTypeProbabilityList,
		Vector2 _zombieGroupIntervalRange, Vector2 _roadBlockIntervalRange, float[] _roadBlockTypeProbabilityList,
		Vector2 _roadBlockGroupIntervalRange, float _maxSpeed)
	{
		length = _length;
		safeLength = _safeLength;
		zombieIntervalRange = _zombieIntervalRange;
		zombieTypeProbabilityList = _zombieTypeProbabilityList;
		zombieGroupIntervalRange = _zombieGroupIntervalRange;
		roadBlockIntervalRange = _roadBlockIntervalRange;
		roadBlockTypeProbabilityList = _roadBlockTypeProbabilityList;
		roadBlockGroupIntervalRange = _roadBlockGroupIntervalRange;
		maxSpeed = _maxSpeed;
	}
}
