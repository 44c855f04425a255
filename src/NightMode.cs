using UnityEngine;

/// <summary>
/// Day and night of the highway: a night factor (0 day, 1 night) that a lerp moves to the new
/// state over lerpTime seconds.
/// </summary>
public class NightMode : MonoInstance<NightMode>
{
	public enum State { DAY, NIGHT }

	public State state;
	public float nightFactor;
	public float lerpTime = 2;

	public void setNightState(State _state)
	{
		state = _state;
		nightFactor = state == State.NIGHT ? 1 : 0;
	}

	public void startLerpDay2Night()
	{
		state = State.NIGHT;
	}

	public void startLerpNight2Day()
	{
		state = State.DAY;
	}

	void Update()
	{
		float step = Time.deltaTime / lerpTime;
		nightFactor = state == State.NIGHT ? Mathf.Min(1, nightFactor + step) : Mathf.Max(0, nightFactor - step);
	}
}
