using UnityEngine;

/// <summary>
/// Delivers a message at once to the entity with the receiver's id.
/// </summary>
public class MessageDispatcher
{
	private static MessageDispatcher instance = new MessageDispatcher();
	public static MessageDispatcher Instance { get { return instance; } }

	public void DispatchMsg(int sender, int receiver, FSMMessageType msg, object extraInfo = null)
	{
		BaseEntity entity = BaseEntity.GetEntity(receiver);
		if (entity == null) {
			Debug.Log("MessageDispatcher: no entity " + receiver + " for " + msg);
			return;
		}
		entity.HandleMessage(new Telegram(sender, receiver, msg, extraInfo));
	}
}
