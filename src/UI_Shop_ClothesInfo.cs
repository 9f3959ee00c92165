using UnityEngine;

/// <summary>
/// The clothes tab's panel: the defence of the head, body and pants on the model, added up, and the
/// VIP defence bonus.
/// </summary>
public class UI_Shop_ClothesInfo : MonoBehaviour
{
	public UILabel lDefence;
	public UILabel lVipDefence;

	public void Show(int headID, int bodyID, int pantID)
	{
		gameObject.SetActiveRecursively(true);
		UpdateState(headID, bodyID, pantID);
		UpdateVipDefenceNum();
	}

	public void UpdateState(int headID, int bodyID, int pantID)
	{
		int defence = ClothesLoader.GetClothesOriDataID(headID).hp
			+ ClothesLoader.GetClothesOriDataID(bodyID).hp
			+ ClothesLoader.GetClothesOriDataID(pantID).hp;
		lDefence.text = defence.ToString();
	}

	public void Hide()
	{
		gameObject.SetActiveRecursively(false);
	}

	/// <summary>
	/// The share of every hit's damage the player's defence bonus takes away.
	/// </summary>
	public void UpdateVipDefenceNum()
	{
		lVipDefence.text = "+" + Mathf.RoundToInt(GameCtrl.GetInstance().m_pCtrlPlayer.m_dMyCtrlPlayerData.m_dPropertyAdd.defence * 100) + "%";
	}
}
