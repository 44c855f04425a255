/// <summary>
/// One state of a StateMachine; the machine passes its owner to every call.
/// </summary>
public abstract class State<T>
{
	public abstract void enter(T owner);

	public virtual void exit(T owner)
	{
	}

	public abstract void onMessage(T owner, Telegram telegram);

	public abstract void onButtonDown(T owner, MyButton bt);

	public abstract void onButtonUp(T owner, MyButton bt);

	public abstract void onButtonClick(T owner, MyButton bt);

	/// <summary>
	/// True lets the owner go back to the last screen.
	/// </summary>
	public abstract bool onBackPress(T owner);

	public virtual void onHomePress(T owner)
	{
	}

	public abstract void update(T owner, float deltaTime);
}
