using UnityEngine;

/// <summary>
/// One state of an owner's state machine.
/// </summary>
public class State<T>
{
	public virtual void Enter(T owner)
	{
	}

	public virtual void Execute(T owner)
	{
	}

	public virtual void Exit(T owner)
	{
	}

	public virtual bool OnMessage(T owner, Telegram msg)
	{
		return false;
	}
}
