using UnityEngine;

/// <summary>
/// Inspector references of the video check dialog; it sits in the scene, as the header reads it on every click.
/// </summary>
public class P_UIVideoCheckDialogGetter : MonoBehaviour
{
	public MyButton btOk;
}
