using UnityEngine;

/// <summary>
/// Base of the GUI widgets; while isAllIgnoreInput is true no widget takes input.
/// </summary>
public class UIWidget : MonoBehaviour
{
	public static bool isAllIgnoreInput = false;
}
