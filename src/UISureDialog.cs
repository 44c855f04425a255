using UnityEngine;

/// <summary>
/// Yes/no question whose OK and Cancel go to the caller's callback, which closes the dialog itself;
/// it can stop the game's time while it is up.
/// </summary>
public class UISureDialog : UIDialogBase
{
	public UISureDialogGetter uiGetter;

	public static UISureDialog instance;

	private string content;
	private MyButton.ButtonEvent callback;
	private bool isPauseTime;
	private bool hasPausedTime;
	private float lastTimeScale;

	protected void Awake()
	{
		if (instance != null && instance != this)
		{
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
		if (obj != null)
		{
			this.uiGetter = obj.GetComponent<UISureDialogGetter>();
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

	/// <summary>
	/// Opens through the switcher when isAddToUIStack is set, otherwise shows on its own.
	/// </summary>
	public void showSureDialog(string text, MyButton.ButtonEvent _callback, bool _isPauseTime)
	{
		content = text;
		callback = _callback;
		isPauseTime = _isPauseTime;
		if (isAddToUIStack)
		{
			MonoInstance<UISwitcher>.instance.changeUI(this);
		}
		else
		{
			show();
		}
	}

	public override void show()
	{
		base.show();
		uiGetter.txtContent.text = content;
		if (isPauseTime && !hasPausedTime)
		{
			hasPausedTime = true;
			lastTimeScale = Time.timeScale;
			Time.timeScale = 0;
		}
	}

	/// <summary>
	/// Puts back the time scale found when the dialog stopped the time.
	/// </summary>
	public override void hide()
	{
		base.hide();
		if (hasPausedTime)
		{
			hasPausedTime = false;
			Time.timeScale = lastTimeScale;
		}
	}

	public override void onButtonClick(MyButton bt)
	{
		base.onButtonClick(bt);
		if (callback != null && (bt == uiGetter.btOk || bt == uiGetter.btCancel))
		{
			callback(bt);
		}
	}
}
