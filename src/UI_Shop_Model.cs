using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_Shop_Model
{
	public static UI_Shop_Model Instance { get { throw new System.NotImplementedException(); } }
	public void BoxChangeClicked(int id) { throw new System.NotImplementedException(); }
	public void ClothesChangeClicked(ClothesType type, int id) { throw new System.NotImplementedException(); }
	public void DestroyTexture() { throw new System.NotImplementedException(); }
	public int GetBodyID() { throw new System.NotImplementedException(); }
	public int GetHeadID() { throw new System.NotImplementedException(); }
	public Texture GetModelTexture() { throw new System.NotImplementedException(); }
	public int GetPantID() { throw new System.NotImplementedException(); }
	public void HorseChangeClicked(int id, bool b) { throw new System.NotImplementedException(); }
	public void SetModelType(ShopModelType type) { throw new System.NotImplementedException(); }
	public void SupplayChangeClicked(SupplyType type, int id) { throw new System.NotImplementedException(); }
	public void WeaponChangeClicked(WeaponType type, int id) { throw new System.NotImplementedException(); }
}
