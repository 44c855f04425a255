/// <summary>
/// Holds the prepare screen's play and night-vision buttons, task group, parallel name and
/// condition texts, title and night-vision group.
/// </summary>
public class UIPrepareGetter : UnityEngine.MonoBehaviour
{
	public MyButton btPlay;

	public UnityEngine.GameObject ojTasks;

	public UnityEngine.GUIText[] txtTaskNames;

	public UnityEngine.GUIText[] txtTaskConditions;

	public UnityEngine.GUIText txtTitle;

	public UnityEngine.GameObject ojNightVision;

	public MyButton btNightVision;

	public UIPrepareGetter()
	{
	}

}
