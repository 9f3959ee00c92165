using UnityEngine;

/// <summary>
/// The clothes tab's panel: the defence of the head, body and pants on the model, added up.
/// </summary>
public class UI_Shop_ClothesInfo : MonoBehaviour
{
	public UILabel lDefence;

	public void Show(int headID, int bodyID, int pantID)
	{
		gameObject.SetActiveRecursively(true);
		UpdateState(headID, bodyID, pantID);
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

	public void UpdateVipDefenceNum() { throw new System.NotImplementedException(); }
}
