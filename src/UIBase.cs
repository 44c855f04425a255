using UnityEngine;

/// <summary>
/// Base of the screens. A screen's widgets sit on its getter: built from prefabName on show and
/// destroyed on hide, or held by the scene and kept. Every button of a getter reports to the
/// screen and to the external handlers.
/// </summary>
public class UIBase : MonoBehaviour
{
	public UICreator creator = new UICreator();
	public string prefabName;

	public bool isDialog;
	public bool isAddToUIStack;

	public bool hasInit;

	public bool isShowing { get; private set; }

	private bool isGetterFromPrefab;
	private bool hasShowOver;

	private MyButton.ButtonEvent externalClick;
	private MyButton.ButtonEvent externalDown;
	private MyButton.ButtonEvent externalUp;

	/// <summary>
	/// A getter held by the scene is set up here, as it may be used before any show; a screen
	/// that is not showing does not update.
	/// </summary>
	public void Start()
	{
		if (!hasInit && internalGetUIGetter() != null)
		{
			initUI();
		}
		if (!isShowing)
		{
			enabled = false;
		}
	}

	public virtual void show()
	{
		if (internalGetUIGetter() == null)
		{
			internalCreateUI();
			isGetterFromPrefab = internalGetUIGetter() != null;
		}
		if (!hasInit && internalGetUIGetter() != null)
		{
			initUI();
		}
		isShowing = true;
		hasShowOver = false;
		showImp();
	}

	public virtual void hide()
	{
		hideImp();
		isShowing = false;
		if (isGetterFromPrefab && internalGetUIGetter() != null)
		{
			Destroy(internalGetUIGetter().gameObject);
			internalSetUIGetterNull();
			hasInit = false;
			isGetterFromPrefab = false;
		}
	}

	public virtual void showImp()
	{
		if (internalGetUIGetter() != null)
		{
			internalGetUIGetter().gameObject.active = true;
		}
	}

	public virtual void hideImp()
	{
		if (internalGetUIGetter() != null)
		{
			internalGetUIGetter().gameObject.active = false;
		}
	}

	/// <summary>
	/// Called when a switch to this screen has ended; the first call after a show runs onShowOver.
	/// </summary>
	public virtual void enableUpdate()
	{
		enabled = true;
		if (isShowing && !hasShowOver)
		{
			hasShowOver = true;
			onShowOver();
		}
	}

	public virtual void disableUpdate()
	{
		enabled = false;
	}

	public void registerExternalButtonEvent(MyButton.ButtonEvent onClick, MyButton.ButtonEvent onDown, MyButton.ButtonEvent onUp)
	{
		externalClick = onClick;
		externalDown = onDown;
		externalUp = onUp;
		if (hasInit)
		{
			foreach (MyButton bt in internalGetUIGetter().GetComponentsInChildren<MyButton>(true))
			{
				registerExternal(bt);
			}
		}
	}

	private void initUI()
	{
		hasInit = true;
		onInternalUIInit();
		foreach (MyButton bt in internalGetUIGetter().GetComponentsInChildren<MyButton>(true))
		{
			registerButtonEvent(bt);
			registerExternal(bt);
		}
	}

	private void registerExternal(MyButton bt)
	{
		if (externalClick != null)
		{
			bt.registerButtonClickEvent(externalClick);
			bt.registerButtonDownEvent(externalDown);
			bt.registerButtonUpEvent(externalUp);
		}
	}

	protected virtual void onShowOver()
	{
	}

	protected virtual void onInternalUIInit()
	{
	}

	protected virtual void internalCreateUI()
	{
	}

	protected virtual MonoBehaviour internalGetUIGetter()
	{
		return null;
	}

	protected virtual void internalSetUIGetterNull()
	{
	}

	protected virtual void registerButtonEvent(MyButton bt)
	{
		bt.registerButtonDownEvent(new MyButton.ButtonEvent(this.onButtonDown));
		bt.registerButtonUpEvent(new MyButton.ButtonEvent(this.onButtonUp));
		bt.registerButtonClickEvent(new MyButton.ButtonEvent(this.onButtonClick));
	}

	public virtual void onButtonClick(MyButton bt)
	{
	}

	public virtual void onButtonDown(MyButton bt)
	{
	}

	public virtual void onButtonUp(MyButton bt)
	{
	}
}
