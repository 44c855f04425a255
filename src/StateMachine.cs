/// <summary>
/// Runs the current state of its owner and routes input to it.
/// </summary>
public class StateMachine<T>
{
	private T owner;

	public State<T> currentState { get; private set; }

	public StateMachine(T _owner)
	{
		owner = _owner;
	}

	/// <summary>
	/// Must run before any other call, as currentState is null until then; no exit is called here.
	/// </summary>
	public void initState(State<T> state)
	{
		currentState = state;
		currentState.enter(owner);
	}

	public void changeState(State<T> state)
	{
		// The old state exits before the new one enters; changing to the same state runs its exit,
		// then its enter.
		currentState.exit(owner);
		currentState = state;
		currentState.enter(owner);
	}

	public void update(float deltaTime)
	{
		currentState.update(owner, deltaTime);
	}

	public void handleButtonDown(MyButton bt)
	{
		currentState.onButtonDown(owner, bt);
	}

	public void handleButtonUp(MyButton bt)
	{
		currentState.onButtonUp(owner, bt);
	}

	public void handleButtonClick(MyButton bt)
	{
		currentState.onButtonClick(owner, bt);
	}

	public bool handleBackPress()
	{
		return currentState.onBackPress(owner);
	}

	public void handleHomePress()
	{
		currentState.onHomePress(owner);
	}
}
