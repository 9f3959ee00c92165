using UnityEngine;

/// <summary>
/// The shop's preview: which model it shows (the player in the clothes tried on, a horse, a weapon,
/// a supply or a chest) and the ids of what is on it. The preview is drawn into a texture the shop
/// puts on its model panel; nothing is rendered here, the texture only stands for that target.
/// </summary>
public class UI_Shop_Model
{
	private static UI_Shop_Model instance = new UI_Shop_Model();
	public static UI_Shop_Model Instance { get { return instance; } }

	// What the preview shows now.
	public ShopModelType modelType = ShopModelType.Null;
	public int horseID;
	public WeaponType weaponType;
	public int weaponID;
	public SupplyType supplyType;
	public int supplyID;
	public int boxID;

	private int headID;
	private int bodyID;
	private int pantID;
	private Texture modelTexture;

	public void SetModelType(ShopModelType type)
	{
		modelType = type;
	}

	public Texture GetModelTexture()
	{
		if (modelTexture == null) {
			modelTexture = new Texture();
		}
		return modelTexture;
	}

	public void DestroyTexture()
	{
		modelTexture = null;
	}

	/// <summary>
	/// Tries one piece on the player model; the other two slots keep theirs.
	/// </summary>
	public void ClothesChangeClicked(ClothesType type, int id)
	{
		switch (type) {
		case ClothesType.Head:
			headID = id;
			break;
		case ClothesType.Body:
			bodyID = id;
			break;
		case ClothesType.Pants:
			pantID = id;
			break;
		}
	}

	public int GetHeadID()
	{
		return headID;
	}

	public int GetBodyID()
	{
		return bodyID;
	}

	public int GetPantID()
	{
		return pantID;
	}

	// Every caller passes false for the flag; what it would change is not known here.
	public void HorseChangeClicked(int id, bool b)
	{
		horseID = id;
	}

	public void WeaponChangeClicked(WeaponType type, int id)
	{
		weaponType = type;
		weaponID = id;
	}

	public void SupplayChangeClicked(SupplyType type, int id)
	{
		supplyType = type;
		supplyID = id;
	}

	public void BoxChangeClicked(int id)
	{
		boxID = id;
	}
}
