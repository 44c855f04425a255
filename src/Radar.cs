using UnityEngine;

/// <summary>
/// The gunner HUD's radar; it shows only with the HUD.
/// </summary>
public class Radar : MonoInstance<Radar>
{
	public void show()
	{
		gameObject.SetActiveRecursively(true);
	}

	public void hide()
	{
		gameObject.SetActiveRecursively(false);
	}
}
