using UnityEngine;

/// <summary>
/// Day and night of the highway: a night factor (0 day, 1 night) tints the listed materials from
/// dayColor to nightColor; a lerp moves it to the new state over lerpTime seconds.
/// </summary>
public class NightMode : MonoInstance<NightMode>
{
	public enum State { DAY, NIGHT }

	public State state;
	public float nightFactor;
	public float lerpTime = 2;

	public Material[] materials = new Material[0];
	public Color dayColor = Color.white;
	public Color nightColor = new Color(0.25f, 0.25f, 0.4f);

	public void setNightState(State _state)
	{
		state = _state;
		nightFactor = state == State.NIGHT ? 1 : 0;
		apply();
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
		float target = state == State.NIGHT ? 1 : 0;
		if (nightFactor != target)
		{
			float step = Time.deltaTime / lerpTime;
			nightFactor = target > nightFactor ? Mathf.Min(target, nightFactor + step) : Mathf.Max(target, nightFactor - step);
			apply();
		}
	}

	void apply()
	{
		foreach (Material material in materials)
		{
			material.color = Color.Lerp(dayColor, nightColor, nightFactor);
		}
	}
}
