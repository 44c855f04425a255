/*
 * Singleton dialog whose prefab is built on demand by the creator; showDialog stores the caller's
 * OK handler and switches to the dialog, and an OK click runs the base click handling before that
 * handler.
 */
using UnityEngine;

/// <summary>
/// Confirms a watched video; OK goes to the callback given by the opener, which closes it.
/// </summary>
public class P_UIVideoCheckDialog : UIDialogBase
{
	public P_UIVideoCheckDialogGetter uiGetter;

	public static P_UIVideoCheckDialog instance;

	private MyButton.ButtonEvent callback;

	protected void Awake()
	{
		if (instance != null && instance != this)
		{
			// A second copy only logs, leaving the first one registered.
			Debug.LogWarning(instance.name + " instance should be singleton!");
		}
		else
		{
			instance = this;
		}
	}

	protected void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}

	protected override void internalCreateUI()
	{
		GameObject obj = this.creator.createUI(base.transform, this.prefabName);
		// When creation fails, uiGetter stays as it was.
		if (obj != null)
		{
			this.uiGetter = obj.GetComponent<P_UIVideoCheckDialogGetter>();
		}
	}

	protected override MonoBehaviour internalGetUIGetter()
	{
		return this.uiGetter;
	}

	protected override void internalSetUIGetterNull()
	{
		this.uiGetter = null;
	}

	public void showDialog(MyButton.ButtonEvent _callback)
	{
		// Each showDialog replaces the handler, so only the latest opener's runs.
		callback = _callback;
		MonoInstance<UISwitcher>.instance.changeUI(this);
	}

	public override void onButtonClick(MyButton bt)
	{
		base.onButtonClick(bt);
		if (bt == uiGetter.btOk && callback != null)
		{
			callback(bt);
		}
	}
}
