using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerBase
{
	public Player m_dPlayer;
	public PlayerBaseData m_dPlayerBaseData;
	public void BeHit(int blood, ColliderBodyParts part) { throw new System.NotImplementedException(); }
}
