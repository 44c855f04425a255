using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Stack of screens. A new screen hides those below, a dialog only stops the updates of the one
/// below; going back pops the top. A switch ends on the next frame, when the new top gets enableUpdate.
/// </summary>
public class UISwitcher : MonoInstance<UISwitcher>
{
	public bool isUIChanging;

	private List<UIBase> uiStack = new List<UIBase>();

	private UIBase changingUI;

	/// <summary>
	/// The transition is art the game draws; it does not change the order of the steps.
	/// </summary>
	public void initUI(UIBase ui, CommonUISwitchAnimType anim = CommonUISwitchAnimType.UP_DOWN_DOOR)
	{
		initUIWithStack(new UIBase[] { ui }, anim);
	}

	/// <summary>
	/// Replaces the stack; only the top screen is shown.
	/// </summary>
	public void initUIWithStack(UIBase[] uis, CommonUISwitchAnimType anim)
	{
		while (uiStack.Count > 0)
		{
			popTop();
		}
		uiStack.AddRange(uis);
		reveal();
	}

	/// <summary>
	/// A screen already on the stack is returned to, closing what is above it.
	/// </summary>
	public void changeUI(UIBase ui)
	{
		if (uiStack.Contains(ui))
		{
			while (getCurrentUI(true) != ui)
			{
				popTop();
			}
		}
		else
		{
			// A full screen hides every screen still showing below it, dialogs included.
			for (int i = uiStack.Count - 1; i >= 0; i--)
			{
				uiStack[i].disableUpdate();
				if (isDialog(ui))
				{
					break;
				}
				if (uiStack[i].isShowing)
				{
					uiStack[i].hide();
				}
			}
			uiStack.Add(ui);
		}
		reveal();
	}

	public void backToLastUI()
	{
		if (uiStack.Count <= 1)
		{
			return;
		}
		popTop();
		reveal();
	}

	/// <summary>
	/// The top of the stack, or with false the top screen that is not a dialog.
	/// </summary>
	public UIBase getCurrentUI(bool isIncludeDialog)
	{
		for (int i = uiStack.Count - 1; i >= 0; i--)
		{
			if (isIncludeDialog || !isDialog(uiStack[i]))
			{
				return uiStack[i];
			}
		}
		return null;
	}

	private bool isDialog(UIBase ui)
	{
		return ui.isDialog || ui.isAddToUIStack;
	}

	private void popTop()
	{
		UIBase top = uiStack[uiStack.Count - 1];
		uiStack.RemoveAt(uiStack.Count - 1);
		top.disableUpdate();
		if (top.isShowing)
		{
			top.hide();
		}
	}

	private void reveal()
	{
		UIBase top = getCurrentUI(true);
		if (!top.isShowing)
		{
			top.show();
		}
		changingUI = top;
		isUIChanging = true;
	}

	private void Update()
	{
		if (changingUI != null)
		{
			UIBase ui = changingUI;
			changingUI = null;
			isUIChanging = false;
			if (ui == getCurrentUI(true))
			{
				ui.enableUpdate();
			}
		}
	}
}
