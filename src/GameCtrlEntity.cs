using UnityEngine;

/// <summary>
/// GameCtrl's address for messages: the HUD tells it of the clicks its tutorial waits for. The
/// tutorial state machine that would act on them is not in this code base.
/// </summary>
public class GameCtrlEntity : BaseEntity
{
	public override bool HandleMessage(Telegram msg)
	{
		Debug.Log("[fsm] GameCtrl " + msg.Msg + ": no tutorial state machine here");
		return false;
	}
}
