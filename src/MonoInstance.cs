using UnityEngine;

/// <summary>
/// Behaviour with one live instance per type, registered when it wakes.
/// </summary>
public class MonoInstance<T> : MonoBehaviour where T : MonoInstance<T>
{
	public static T instance;

	protected void Awake()
	{
		instance = (T)this;
	}

	protected void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}
}
