using System;
using System.Collections.Generic;
using UnityEngine;

public class MissionCtrl : MonoBehaviour
{
	public MissionSpecialData m_dMissionSpecialData;
	/// <summary>
	/// Puts goods (a reward or a drop) into the player's pack.
	/// </summary>
	public static void AddPlayerGoods(DropGoodsType type, int num)
	{
		GameDataSave.SetGoodsNum(type, GameDataSave.GetGoodsNum(type) + num);
	}
	public bool CheckSpecialFinished(MissionSpecialType type, int para, bool b) { throw new System.NotImplementedException(); }
	public static MissionCtrl GetInstance() { throw new System.NotImplementedException(); }
	public void InitNextMission() { throw new System.NotImplementedException(); }
	public static bool IsInMission() { throw new System.NotImplementedException(); }
	public bool IsInMissionKillAllPeople() { throw new System.NotImplementedException(); }
	public void KilledAI(Player player) { throw new System.NotImplementedException(); }
	public void MissionFailedClear() { throw new System.NotImplementedException(); }
	public void PlayerAttackedNpc(Vector3 pos) { throw new System.NotImplementedException(); }
	public void RetryMission() { throw new System.NotImplementedException(); }
}
