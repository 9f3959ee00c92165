using System;
using System.Collections.Generic;
using UnityEngine;

public class EnemyFactory
{
	public void DeletePlayerBase(PlayerBase player) { throw new System.NotImplementedException(); }
}
