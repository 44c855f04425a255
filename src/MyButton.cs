using UnityEngine;

/// <summary>
/// Button on a GUITexture; fires its down, up and click events from the engine's mouse calls
/// unless it is disabled or all input is ignored.
/// </summary>
public class MyButton : UIWidget
{
	public delegate void ButtonEvent(MyButton bt);

	private ButtonEvent onDown;
	private ButtonEvent onUp;
	private ButtonEvent onClick;

	private ButtonState state = ButtonState.Normal;

	public void registerButtonDownEvent(ButtonEvent e)
	{
		onDown += e;
	}

	public void registerButtonUpEvent(ButtonEvent e)
	{
		onUp += e;
	}

	public void registerButtonClickEvent(ButtonEvent e)
	{
		onClick += e;
	}

	public void setState(ButtonState _state)
	{
		state = _state;
	}

	public void changeMainTexture(Texture tex)
	{
		guiTexture.texture = tex;
	}

	/// <summary>
	/// Centre of the button in screen fractions, 0 to 1 on each axis.
	/// </summary>
	public Vector3 getCenterPos()
	{
		Vector2 center = guiTexture.GetScreenRect().center;
		return new Vector3(center.x / Screen.width, center.y / Screen.height, 0);
	}

	private bool canInput()
	{
		return state != ButtonState.Disable && !isAllIgnoreInput;
	}

	private void OnMouseDown()
	{
		if (canInput() && onDown != null)
		{
			onDown(this);
		}
	}

	private void OnMouseUp()
	{
		if (canInput() && onUp != null)
		{
			onUp(this);
		}
	}

	private void OnMouseUpAsButton()
	{
		if (canInput() && onClick != null)
		{
			onClick(this);
		}
	}
}
