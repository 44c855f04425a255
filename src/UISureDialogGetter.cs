using UnityEngine;

/// <summary>
/// Inspector references of the sure dialog; it sits in the scene, as callers read it before any show.
/// </summary>
public class UISureDialogGetter : MonoBehaviour
{
	public MyButton btOk;
	public MyButton btCancel;

	public GUIText txtContent;
}
