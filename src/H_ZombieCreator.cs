using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the zombies put on the road, counted by roadside, so a restart or Save Me can clear them.
/// </summary>
public class H_ZombieCreator : MonoInstance<H_ZombieCreator>
{
	public int leftCreatedCount;
	public int rihgtCreatedCount;

	public List<GameObject> zombieList = new List<GameObject>();

	/// <summary>
	/// Metres around the car that Save Me clears.
	/// </summary>
	public float clearRange = 60;

	public void reset()
	{
		clearNear(zombieList, float.MaxValue);
		leftCreatedCount = 0;
		rihgtCreatedCount = 0;
	}

	public void clearNearCarZombie()
	{
		clearNear(zombieList, clearRange);
	}

	/// <summary>
	/// Destroys the objects within range metres of the car along the road and drops them, and any
	/// already destroyed, from the list.
	/// </summary>
	public static void clearNear(List<GameObject> list, float range)
	{
		float carZ = H_Car.instance.transform.position.z;
		list.RemoveAll(oj =>
		{
			if (oj != null && Mathf.Abs(oj.transform.position.z - carZ) > range)
			{
				return false;
			}
			Destroy(oj);
			return true;
		});
	}
}
