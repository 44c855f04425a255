/// <summary>
/// The lottery wheel of the lottery screen.
/// </summary>
public class RotateTable : UnityEngine.MonoBehaviour
{
}
