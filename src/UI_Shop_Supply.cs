/*
 * Shows the current and maximum stock of one supply item, either a blood pack or an ammo type, in
 * two labels read from GameDataSave. Show remembers the item and activates the object before
 * filling the labels.
 */
using UnityEngine;

public class UI_Shop_Supply : MonoBehaviour
{
    public UILabel lCurNum;
    public UILabel lMaxNum;

    private SupplyType supplyType = SupplyType.Blood;
    private int ID;

    public void Show(SupplyType _supplyType, int _ID)
    {
        supplyType = _supplyType;
        ID = _ID;
        gameObject.SetActiveRecursively(true);
        UpdateState(supplyType, ID);
    }

    /// <summary>
    /// The parameters shadow the fields, so a caller can refresh any item; an unmatched ID or
    /// bullet type leaves the labels as they were.
    /// </summary>
    public void UpdateState(SupplyType supplyType, int ID)
    {
        switch (supplyType)
        {
            case SupplyType.Blood:
                // Blood ID 0 maps to the MinBlood counts and ID 1 to the MaxBlood counts.
                switch (ID)
                {
                    case 0:
                        lCurNum.text = GameDataSave.MinBloodCurNum.ToString();
                        lMaxNum.text = GameDataSave.MinBloodMaxNum.ToString(); ;
                        break;
                    case 1:
                        lCurNum.text = GameDataSave.MaxBloodCurNum.ToString();
                        lMaxNum.text = GameDataSave.MaxBloodMaxNum.ToString(); ;
                        break;
                }
                break;
            case SupplyType.Bullet:
                // For ammo, ID names a bullet record, and its bullet_type chooses which saved ammo
                // pair is shown.
                BulletOriData bulletOri = BulletLoader.GetBulletOriData(ID);
                switch ((BulletType)bulletOri.bullet_type)
                {
                    case BulletType.Rilfe:
                        lCurNum.text = GameDataSave.RilfeBullet.ToString();
                        lMaxNum.text = GameDataSave.RilfeBulletMax.ToString();
                        break;

                    case BulletType.Shotgun:
                        lCurNum.text = GameDataSave.ShotgunBullet.ToString();
                        lMaxNum.text = GameDataSave.ShotgunBulletMax.ToString();
                        break;

                    case BulletType.Pistol:
                        lCurNum.text = GameDataSave.PistolBullet.ToString();
                        lMaxNum.text = GameDataSave.PistolBulletMax.ToString();
                        break;
                }
                break;
        }
    }

    public void Hide()
    {
        gameObject.SetActiveRecursively(false);
    }
}
