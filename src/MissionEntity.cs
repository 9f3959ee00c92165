using System;
using System.Collections.Generic;
using UnityEngine;

public class MissionEntity : BaseEntity
{
	public bool ContainEnemy(PlayerBase player) { throw new System.NotImplementedException(); }
}
