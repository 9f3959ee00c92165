using UnityEngine;

/// <summary>
/// Runs an owner's current state, and its global state, every update, and hands messages to them.
/// </summary>
public class StateMachine<T>
{
	private T owner;
	private State<T> currentState;
	private State<T> previousState;
	private State<T> globalState;

	public StateMachine(T owner)
	{
		this.owner = owner;
	}

	public State<T> GetCurrentState()
	{
		return currentState;
	}

	public void SetCurrentState(State<T> s)
	{
		currentState = s;
	}

	public void SetPreviousState(State<T> s)
	{
		previousState = s;
	}

	public void SetGlobalState(State<T> s)
	{
		globalState = s;
	}

	public void Update()
	{
		if (globalState != null) {
			globalState.Execute(owner);
		}
		if (currentState != null) {
			currentState.Execute(owner);
		}
	}

	public void ChangeState(State<T> newState)
	{
		previousState = currentState;
		if (currentState != null) {
			currentState.Exit(owner);
		}
		currentState = newState;
		currentState.Enter(owner);
	}

	/// <summary>
	/// The current state sees the message first; the global state gets it when the current one
	/// does not handle it.
	/// </summary>
	public bool HandleMessage(Telegram msg)
	{
		if (currentState != null && currentState.OnMessage(owner, msg)) {
			return true;
		}
		return globalState != null && globalState.OnMessage(owner, msg);
	}
}
