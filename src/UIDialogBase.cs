/// <summary>
/// Dialog base that routes its buttons' down, up and click events to the owning UI when uiOwer is
/// set at registration, so the owner handles the dialog's buttons; otherwise the dialog handles
/// them itself.
/// </summary>
public class UIDialogBase : UIBase
{
	public UIBase uiOwer;

	public UIDialogBase()
	{
	}

	protected override void registerButtonEvent(MyButton bt)
	{
		if (this.uiOwer != null)
		{
			bt.registerButtonDownEvent(new MyButton.ButtonEvent(this.uiOwer.onButtonDown));
			bt.registerButtonUpEvent(new MyButton.ButtonEvent(this.uiOwer.onButtonUp));
			bt.registerButtonClickEvent(new MyButton.ButtonEvent(this.uiOwer.onButtonClick));
		}
		else
		{
			bt.registerButtonDownEvent(new MyButton.ButtonEvent(this.onButtonDown));
			bt.registerButtonUpEvent(new MyButton.ButtonEvent(this.onButtonUp));
			bt.registerButtonClickEvent(new MyButton.ButtonEvent(this.onButtonClick));
		}
	}
}
