using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the road blocks put on the road, so a restart or Save Me can clear them.
/// </summary>
public class H_RoadBlockCreator : MonoInstance<H_RoadBlockCreator>
{
	public List<GameObject> blockList = new List<GameObject>();

	/// <summary>
	/// Metres around the car that Save Me clears.
	/// </summary>
	public float clearRange = 60;

	public void reset()
	{
		H_ZombieCreator.clearNear(blockList, float.MaxValue);
	}

	public void clearNearCarBlock()
	{
		H_ZombieCreator.clearNear(blockList, clearRange);
	}
}
