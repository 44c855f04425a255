using UnityEngine;

/// <summary>
/// Builds a screen's view from its prefab under the screen's transform.
/// </summary>
public class UICreator
{
	public GameObject createUI(Transform parent, string prefabName)
	{
		GameObject prefab = Resources.Load(prefabName) as GameObject;
		if (prefab == null)
		{
			Debug.LogWarning("no prefab " + prefabName);
			return null;
		}
		GameObject oj = Object.Instantiate(prefab);
		oj.transform.parent = parent;
		oj.transform.localPosition = prefab.transform.localPosition;
		return oj;
	}
}
