using UnityEngine;

/// <summary>
/// The car's gun; Save Me and restarts put it back at rest, not firing.
/// </summary>
public class H_Gun : MonoInstance<H_Gun>
{
	public bool isFiring;

	public void reset()
	{
		isFiring = false;
	}
}
