using UnityEngine;

/// <summary>
/// A message from one entity to another, with an optional extra value.
/// </summary>
public class Telegram
{
	public int Sender;
	public int Receiver;
	public FSMMessageType Msg;
	public object ExtraInfo;

	public Telegram(int sender, int receiver, FSMMessageType msg, object extraInfo)
	{
		Sender = sender;
		Receiver = receiver;
		Msg = msg;
		ExtraInfo = extraInfo;
	}
}
