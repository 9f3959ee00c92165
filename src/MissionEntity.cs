using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The missions in the game world: the address of their messages, the controller of the mission in
/// play, and the enemies it placed.
/// </summary>
public class MissionEntity : BaseEntity
{
	public MissionCtrl m_MissionCtrl = new MissionCtrl();
	public List<PlayerBase> m_lEnemies = new List<PlayerBase>();
	
	public bool ContainEnemy(PlayerBase player)
	{
		return m_lEnemies.Contains(player);
	}
	
	/// <summary>
	/// The NPC and animal talks and the whisky bottles tell the missions of them; none of the
	/// missions here waits for them.
	/// </summary>
	public override bool HandleMessage(Telegram msg)
	{
		Debug.Log("[fsm] Mission " + msg.Msg + ": no mission here waits for it");
		return false;
	}
}
