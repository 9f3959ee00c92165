/*
 * Displays one item in a shop list and switches its buttons among buy, owned, equipped and open.
 * Show stores the parent list, the row index, the item ID and the shop tab, and it reads the tab's
 * subtype from param. UpdateSprite must run after Show, because it uses those fields to read the
 * item's static and runtime data from the matching loader, then sets the name, the icon, the
 * button state and the price. Start wires the four buttons to ButtonOnClicked, which passes this
 * row to the parent list or to the shop's box window. priceType and priceCost hold the last price
 * that SetButtonMoney chose.
 */
using UnityEngine;

public class UI_Shop_EquipmentItem : MonoBehaviour {

    public UIButton buttonBackground;
    public UIButton buttonBuy;
    public UIButton buttonOpen;
    public UIButton buttonEquip;
    public UISprite spriteItem;
    public UISprite spriteBackGround;
    public UILabel labelName;

    public GameObject objectEquiped;
    public GameObject objectMoney;
    public UISprite spriteGem;
    public UISprite spriteGold;
    public UILabel labelMoney;
    public UILabel labelFree;

    public GameObject objectDefence;
    public UILabel labelDefence;

    public GameObject objectBulletNum;
    public UILabel lBulletNum;

    /// <summary>
    /// EnableBackFrame applies these colours to the background sprite and to the background
    /// button's default and hover colours; gray is 0.5, so focus is a slightly lighter gray.
    /// </summary>
    public Color NormalColor = Color.gray;
    public Color FocusColor = new Color(0.65f, 0.65f, 0.65f, 1);

    private UI_Shop_EquipmentList uiEquipmentList;
    private ShopButtonState buttonState;

    /// <summary>
    /// Stays Null until Show runs, so UpdateSprite does nothing on a row that was never shown.
    /// </summary>
    [HideInInspector]
    public ShopWindow shopType = ShopWindow.Null;
    /// <summary>
    /// Indexes the sprite-name arrays for every tab except clothes, so Show must set a valid index
    /// before UpdateSprite runs; -1 would be out of range.
    /// </summary>
    public int uiIndex = -1;

    /// <summary>
    /// Only the subtype that matches shopType is refreshed by Show; the other two keep whatever
    /// values they held before.
    /// </summary>
    public ClothesType clothesType;
    public WeaponType weaponType;
    public SupplyType supplyType;
    public int ID;

    /// <summary>
    /// Written only when SetButtonMoney sees a gem or gold price above zero; a free item sets
    /// priceCost to 0 but leaves priceType as it was.
    /// </summary>
    [HideInInspector]
    public PriceType priceType;
    [HideInInspector]
    public int priceCost;

    /// <summary>
    /// 显示
    /// </summary>
    public void Show(UI_Shop_EquipmentList uiParent, int _uiIndex, int _ID, ShopWindow _shopType, object param = null)
    {
        // Show does not refresh the visuals itself; the caller must call UpdateSprite afterwards.
        uiEquipmentList = uiParent;
        uiIndex = _uiIndex;
        shopType = _shopType;
        ID = _ID;

        // For the clothes, supplies and weapon tabs, param must be a boxed int, and a null param
        // throws while unboxing; the box and horse tabs ignore param.
        switch (_shopType)
        {
            case ShopWindow.Clothes:
                clothesType = (ClothesType)(int)param;
                break;
            case ShopWindow.Supplies:
                supplyType = (SupplyType)(int)param;
                break;
            case ShopWindow.Weapon:
                weaponType = (WeaponType)(int)param;
                break;
        }

        // Clears any highlight left from the row's previous use.
        EnableBackFrame(false);
    }

    #region 私有函数

    // Use this for initialization
    void Start ()
    {
        // All four buttons share one handler, which tells them apart by comparing the sender with
        // each button's GameObject.
        UIEventListener.Get(buttonBuy.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonEquip.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonOpen.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonBackground.gameObject).onClick = ButtonOnClicked;
    }

    /// <summary>
    /// Toggles only the UIButton components, not their GameObjects, so visibility stays under
    /// SetButtonState's control.
    /// </summary>
    public void EnableButtons()
    {
        buttonBuy.enabled = true;
        buttonOpen.enabled = true;
        buttonBackground.enabled = true;
        buttonEquip.enabled = true;
    }

    public void DisableButtons()
    {
        buttonBuy.enabled = false;
        buttonOpen.enabled = false;
        buttonBackground.enabled = false;
        buttonEquip.enabled = false;
    }

    /// <summary>
    /// Sends each click to the matching handler in the parent list, so Show must have set
    /// uiEquipmentList before any click.
    /// </summary>
    public void ButtonOnClicked(GameObject button)
    {
        if (button == buttonBuy.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
            uiEquipmentList.ButtonItemBuyClicked(this);

            // The analytics event is sent only while neither tutorial flag is set and a GameCtrl
            // instance exists, which is after the list has handled the buy.
            if (!GameDataSave.HasPlayedTutorial &&
                !GameDataSave.TutorialStoreFinshed &&
                GameCtrl.GetInstance() != null)
            {
                AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.guide_8_buy_shotgun, 1);
            }
        }
        else if (button == buttonBackground.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_paper, 1f);
            uiEquipmentList.ButtonItemBackClicked(this);
        }
        else if (button == buttonEquip.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
            uiEquipmentList.ButtonItemEquipClicked(this);

            if (!GameDataSave.HasPlayedTutorial &&
                !GameDataSave.TutorialStoreFinshed &&
                GameCtrl.GetInstance() != null)
            {
                // Tells the game controller's state machine that equip was clicked during the
                // store tutorial; the first argument is passed as -1.
                MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().gameCtrlEntity.ID(),
                    FSMMessageType.ClickedButtonEquiped);
            }
        }
        else if (button == buttonOpen.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);

            // The open button bypasses the parent list and shows the box window for this row's ID
            // directly.
            uiEquipmentList.uiShop.uiBoxGet.Show(ID);
        }
    }

    /// <summary>
    /// Both optional blocks are hidden first, so a reused row does not keep the defence or bullet
    /// count of an earlier item. Only UpdateClothes and UpdateBullet turn them back on. Weapon
    /// types other than the two guns and the knife, and supply types other than blood and bullet,
    /// leave the name, icon and buttons as they were.
    /// </summary>
    public void UpdateSprite()
    {
        // 攻击显示隐藏
        objectDefence.SetActiveRecursively(false);
        //子弹数量显示隐藏
        objectBulletNum.SetActiveRecursively(false);

        switch (shopType)
        {
            case ShopWindow.Clothes:
                UpdateClothes();
                break;
            case ShopWindow.Box:
                UpdateBox();
                break;
            case ShopWindow.Weapon:
                switch (weaponType)
                {
                    case WeaponType.Gun_Short:
                    case WeaponType.Gun_Long:
                        UpdateGun();
                        break;
                    case WeaponType.Knife:
                        UpdateKnife();
                        break;
                }
                break;
            case ShopWindow.Horse:
                UpdateHorse();
                break;
            case ShopWindow.Supplies:
                switch (supplyType)
                {
                    case SupplyType.Blood:
                        UpdateBlood();
                        break;
                    case SupplyType.Bullet:
                        UpdateBullet();
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// Only colours change; the background button stays clickable in both cases.
    /// </summary>
    public void EnableBackFrame(bool enable)
    {
        if (enable)
        {
            spriteBackGround.color = FocusColor;
            buttonBackground.defaultColor = FocusColor;
            buttonBackground.hover = FocusColor;
        }
        else
        {
            spriteBackGround.color = NormalColor;
            buttonBackground.defaultColor = NormalColor;
            buttonBackground.hover = NormalColor;
        }
    }

    private void UpdateClothes()
    {
        // Clothes take the icon index from the data's src_index, not from uiIndex as the other
        // tabs do.
        var clothesData = ClothesLoader.GetClothesOriDataID(ID);

        spriteItem.spriteName = MyString.ClothesUIName[clothesData.src_index];
        spriteItem.MakePixelPerfect();
        labelName.text = clothesData.name;

        objectDefence.SetActiveRecursively(true);
        labelDefence.text = clothesData.hp.ToString();

        MyPlayerRealtimeData player = MyPlayerLoader.GetMyPlayerRealtimeData();

        // An owned item is Equiped when the player's slot for its clothesType holds this ID,
        // otherwise Owned. For example, a Head item whose ID equals head_ID shows the equipped
        // marker. A clothesType outside the three slots keeps the previous button state.
        if (ClothesLoader.GetClothesRealtimeData(ID).own)
        {
            switch (clothesType)
            {
                case ClothesType.Head:
                    if (player.head_ID == ID)
                    {
                        SetButtonState(ShopButtonState.Equiped);
                    }
                    else
                    {
                        SetButtonState(ShopButtonState.Owned);
                    }
                    break;
                case ClothesType.Body:
                    if (player.body_ID == ID)
                    {
                        SetButtonState(ShopButtonState.Equiped);
                    }
                    else
                    {
                        SetButtonState(ShopButtonState.Owned);
                    }
                    break;
                case ClothesType.Pants:
                    if (player.pant_ID == ID)
                    {
                        SetButtonState(ShopButtonState.Equiped);
                    }
                    else
                    {
                        SetButtonState(ShopButtonState.Owned);
                    }
                    break;
            }
            // Setting the price to zero makes priceCost 0 and hides both currency icons; the money
            // block is already hidden by the Owned or Equiped state.
            SetButtonMoney(0, 0);
        }
        else
        {
            SetButtonState(ShopButtonState.Buy);
            SetButtonMoney(clothesData.price_gold, clothesData.price_gem);
        }
    }

    private void UpdateBox()
    {
        var boxData = BoxLoader.GetBoxOriData(ID);
        // One shared record holds a pending-reward flag for each box type, and the switch below
        // picks the flag that matches this box.
        var boxRealtimeData = BoxLoader.GetBoxRealtimeData();

        labelName.text = boxData.name;
        spriteItem.spriteName = MyString.BoxsUIName[uiIndex];
        spriteItem.MakePixelPerfect();

        // A box with a pending reward shows Open and skips SetButtonMoney, so priceType and
        // priceCost keep their earlier values. A box type outside the four cases changes no button
        // state.
        switch (boxData.boxType)
        {
            case BoxType.Wooden:
                if (boxRealtimeData.HasLaterRewardWooden)
                {
                    SetButtonState(ShopButtonState.Open);
                }
                else
                {
                    SetButtonState(ShopButtonState.Buy);
                    SetButtonMoney(boxData.price_gold, boxData.price_gem);
                }
                break;
            case BoxType.Bronze:
                if (boxRealtimeData.HasLaterRewardBronze)
                {
                    SetButtonState(ShopButtonState.Open);
                }
                else
                {
                    SetButtonState(ShopButtonState.Buy);
                    SetButtonMoney(boxData.price_gold, boxData.price_gem);
                }
                break;
            case BoxType.Silver:
                if (boxRealtimeData.HasLaterRewardSilver)
                {
                    SetButtonState(ShopButtonState.Open);
                }
                else
                {
                    SetButtonState(ShopButtonState.Buy);
                    SetButtonMoney(boxData.price_gold, boxData.price_gem);
                }
                break;
            case BoxType.Gold:
                if (boxRealtimeData.HasLaterRewardGold)
                {
                    SetButtonState(ShopButtonState.Open);
                }
                else
                {
                    SetButtonState(ShopButtonState.Buy);
                    SetButtonMoney(boxData.price_gold, boxData.price_gem);
                }
                break;
        }
    }

    private void UpdateGun()
    {
        var gunData = GunLoader.GetGunOriData(ID);
        var gunRealtimeData = GunLoader.GetGunRealtimeData(ID);

        labelName.text = gunData.name;
        spriteItem.spriteName = MyString.UIShopWeaponName[uiIndex];
        spriteItem.MakePixelPerfect();

        MyPlayerRealtimeData player = MyPlayerLoader.GetMyPlayerRealtimeData();
        if (gunRealtimeData.own)
        {
            // A gun counts as equipped if either the pistol slot or the long-gun slot holds its
            // ID, whatever its own weapon type is.
            if (player.pistol_ID == ID || player.long_gun_ID == ID)
            {
                SetButtonState(ShopButtonState.Equiped);
            }
            else
            {
                SetButtonState(ShopButtonState.Owned);
            }
            SetButtonMoney(0, 0);
        }
        else
        {
            SetButtonState(ShopButtonState.Buy);
            SetButtonMoney(gunData.price_gold, gunData.price_gem);
        }
    }

    private void UpdateKnife()
    {
        var knifeData = KnifeLoader.GetKnifeOriData(ID);
        var knifeRealtimeData = KnifeLoader.GetKnifeRealtimeData(ID);

        labelName.text = knifeData.name;
        spriteItem.spriteName = MyString.UIShopWeaponName[uiIndex];
        spriteItem.MakePixelPerfect();

        MyPlayerRealtimeData player = MyPlayerLoader.GetMyPlayerRealtimeData();
        if (knifeRealtimeData.own)
        {
            // Knives have a single slot, so only knife_ID is compared.
            if (player.knife_ID == ID)
            {
                SetButtonState(ShopButtonState.Equiped);
            }
            else
            {
                SetButtonState(ShopButtonState.Owned);
            }
            SetButtonMoney(0, 0);
        }
        else
        {
            SetButtonState(ShopButtonState.Buy);
            SetButtonMoney(knifeData.price_gold, knifeData.price_gem);
        }
    }

    private void UpdateHorse()
    {
        var horseData = HorseLoader.GetHorseOriDataID(ID);
        var horseRealtimeData = HorseLoader.GetHorseRealtimeData(ID);

        labelName.text = horseData.name;
        spriteItem.spriteName = MyString.HorsesUIName[uiIndex];
        spriteItem.MakePixelPerfect();

        MyPlayerRealtimeData player = MyPlayerLoader.GetMyPlayerRealtimeData();
        if (horseRealtimeData.own)
        {
            // Horses use the same own/equip pattern, with the horse_ID slot.
            if (player.horse_ID == ID)
            {
                SetButtonState(ShopButtonState.Equiped);
            }
            else
            {
                SetButtonState(ShopButtonState.Owned);
            }
            SetButtonMoney(0, 0);
        }
        else
        {
            SetButtonState(ShopButtonState.Buy);
            SetButtonMoney(horseData.price_gold, horseData.price_gem);
        }
    }

    private void UpdateBullet()
    {
        var bulletData = BulletLoader.GetBulletOriData(ID);

        // 子弹num
        objectBulletNum.SetActiveRecursively(true);
        // Shows the pack size with an x prefix; a sell_num of 30 reads "x30".
        lBulletNum.text = "x" + bulletData.sell_num.ToString();

        labelName.text = bulletData.name;
        spriteItem.spriteName = MyString.BulletsBloodUIName[uiIndex];
        spriteItem.MakePixelPerfect();

        // Supplies are consumables with no ownership, so they always show Buy with a price.
        SetButtonState(ShopButtonState.Buy);
        SetButtonMoney(bulletData.price_gold, bulletData.price_gem);
    }

    private void UpdateBlood()
    {
        var bloodData = BloodLoader.GetBloodOriData(ID);

        labelName.text = bloodData.name;
        // Blood shares the bullet sprite array, so uiIndex must index into that array for both
        // supply types.
        spriteItem.spriteName = MyString.BulletsBloodUIName[uiIndex];
        spriteItem.MakePixelPerfect();

        SetButtonState(ShopButtonState.Buy);
        SetButtonMoney(bloodData.price_gold, bloodData.price_gem);
    }

    /// <summary>
    /// Each state shows exactly one of the open, buy and equip buttons or the equipped marker. The
    /// money block is visible only in Buy, and Equiped is the only state with no clickable action
    /// button. Values outside the four cases leave every object as it was.
    /// </summary>
    private void SetButtonState(ShopButtonState state)
    {
        buttonState = state;
        switch (buttonState)
        {
            case ShopButtonState.Owned:
                buttonOpen.gameObject.SetActiveRecursively(false);
                buttonBuy.gameObject.SetActiveRecursively(false);
                buttonEquip.gameObject.SetActiveRecursively(true);
                objectMoney.SetActiveRecursively(false);
                objectEquiped.SetActiveRecursively(false);
                break;
            case ShopButtonState.Buy:
                buttonOpen.gameObject.SetActiveRecursively(false);
                buttonBuy.gameObject.SetActiveRecursively(true);
                buttonEquip.gameObject.SetActiveRecursively(false);
                objectMoney.SetActiveRecursively(true);
                objectEquiped.SetActiveRecursively(false);
                break;
            case ShopButtonState.Equiped:
                buttonOpen.gameObject.SetActiveRecursively(false);
                buttonBuy.gameObject.SetActiveRecursively(false);
                buttonEquip.gameObject.SetActiveRecursively(false);
                objectMoney.SetActiveRecursively(false);
                objectEquiped.SetActiveRecursively(true);
                break;
            case ShopButtonState.Open:
                buttonOpen.gameObject.SetActiveRecursively(true);
                buttonBuy.gameObject.SetActiveRecursively(false);
                buttonEquip.gameObject.SetActiveRecursively(false);
                objectMoney.SetActiveRecursively(false);
                objectEquiped.SetActiveRecursively(false);
                break;
        }
    }

    /// <summary>
    /// The gem price wins when both are set. For example, gold 100 with gem 5 shows the gem icon
    /// and "5", and sets priceType Gem and priceCost 5. When both are zero, both icons are hidden,
    /// priceCost becomes 0, and labelMoney keeps its old text. labelFree is hidden in every case.
    /// </summary>
    private void SetButtonMoney(int gold, int gem)
    {
        labelFree.gameObject.SetActiveRecursively(false);

        if (gem > 0)
        {
            spriteGold.gameObject.SetActiveRecursively(false);
            spriteGem.gameObject.SetActiveRecursively(true);
            labelMoney.text = gem.ToString();

            priceType = PriceType.Gem;
            priceCost = gem;
        }
        else if (gold > 0)
        {
            spriteGold.gameObject.SetActiveRecursively(true);
            spriteGem.gameObject.SetActiveRecursively(false);
            labelMoney.text = gold.ToString();

            priceType = PriceType.Gold;
            priceCost = gold;
        }
        else
        {
            priceCost = 0;

            spriteGold.gameObject.SetActiveRecursively(false);
            spriteGem.gameObject.SetActiveRecursively(false);
        }
    }
    #endregion
}
