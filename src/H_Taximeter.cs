using UnityEngine;

/// <summary>
/// Counts the metres the car has driven since the last reset.
/// </summary>
public class H_Taximeter : MonoInstance<H_Taximeter>
{
	public float distance;

	float startZ;

	void Start()
	{
		reset();
	}

	public void reset()
	{
		distance = 0;
		startZ = H_Car.instance.transform.position.z;
	}

	void Update()
	{
		distance = H_Car.instance.transform.position.z - startZ;
	}
}
