using UnityEngine;

/// <summary>
/// The player's car: once started it drives forward along +z at speed (m/s) while it is enabled
/// and the run is not over. Held speed-ups are used one at a time for a timed boost.
/// </summary>
public class H_Car : MonoInstance<H_Car>
{
	public float speed = 30;
	public float speedUpFactor = 2;
	public float speedUpTime = 5;

	public int speedUpCount;
	public bool isDriving;

	float speedUpRemainTime;

	/// <summary>
	/// A new run: driving, with no speed-ups held and no boost.
	/// </summary>
	public void startDrive()
	{
		isDriving = true;
		speedUpCount = 0;
		speedUpRemainTime = 0;
	}

	/// <summary>
	/// Ends a boost; the car keeps its place and held speed-ups, so Save Me goes on from here.
	/// </summary>
	public void reset()
	{
		speedUpRemainTime = 0;
	}

	public void addSpeedUp(int count)
	{
		speedUpCount += count;
	}

	/// <summary>
	/// Uses one held speed-up: the boost lasts speedUpTime more seconds.
	/// </summary>
	public void useSpeedUp()
	{
		if (speedUpCount > 0)
		{
			speedUpCount--;
			speedUpRemainTime += speedUpTime;
		}
	}

	void Update()
	{
		if (!isDriving || H_GameStateController.instance.hasOver)
		{
			return;
		}
		float currentSpeed = speed;
		if (speedUpRemainTime > 0)
		{
			currentSpeed *= speedUpFactor;
			speedUpRemainTime -= Time.deltaTime;
		}
		transform.position += Vector3.forward * currentSpeed * Time.deltaTime;
	}
}
