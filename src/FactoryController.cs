using UnityEngine;

/// <summary>
/// Makes run-time objects from their prefabs; prefabList is indexed by ObjectType.
/// </summary>
public class FactoryController : MonoInstance<FactoryController>
{
	public GameObject[] prefabList;

	public GameObject create(ObjectType type, Vector3 pos)
	{
		GameObject oj = Object.Instantiate(prefabList[(int)type]);
		oj.transform.position = pos;
		return oj;
	}
}
