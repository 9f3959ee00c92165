using System;
using System.Collections.Generic;
using UnityEngine;

public class MissionSpecialData
{
	public void AddHitNum(bool isHead) { throw new System.NotImplementedException(); }
	public void AddHitSumNum() { throw new System.NotImplementedException(); }
	public void AddKillEnemyNum(bool onHorse) { throw new System.NotImplementedException(); }
	public void AddKnifeKillNum() { throw new System.NotImplementedException(); }
	public void SetCurHitGunType(BulletType type) { throw new System.NotImplementedException(); }
	public void SetHasUsedKnife() { throw new System.NotImplementedException(); }
	public void SetKillEnemyOneShoot(bool b) { throw new System.NotImplementedException(); }
	public void SetPlayerBeHit(bool b) { throw new System.NotImplementedException(); }
	public void SetUsedBlood(bool b) { throw new System.NotImplementedException(); }
}
