using UnityEngine;

/// <summary>
/// What a highway zombie is like at one level; the bonus lists are indexed by BonusType, a
/// probability and a count range (min, max) for each pickup.
/// </summary>
public class H_ZombieProperty
{
	public int health;
	public float damage;
	public float speed;
	public float[] bonusProbabilityList;
	public Vector2[] bonusCountRangeList;

	public H_ZombieProperty(int _health, float _damage, float _speed, float[] _bonusProbabilityList, Vector2[] _bonusCountRangeList)
	{
		health = _health;
		damage = _damage;
		speed = _speed;
		bonusProbabilityList = _bonusProbabilityList;
		bonusCountRangeList = _bonusCountRangeList;
	}
}
