using UnityEngine;

/// <summary>
/// The stage's tally: zombies killed and the ammo collected, a 0..1 progress shown on the HUD's
/// collect bar.
/// </summary>
public class H_Collector : MonoInstance<H_Collector>
{
	public int totalKilledZombieCount;
	public float ammoProgress;

	public void addAmmoProgress(float progress)
	{
		ammoProgress = Mathf.Clamp01(ammoProgress + progress);
	}

	public void reset()
	{
		totalKilledZombieCount = 0;
		ammoProgress = 0;
	}

	void Update()
	{
		H_UIPlaying.instance.refreshCollectProgress(ammoProgress);
	}
}
