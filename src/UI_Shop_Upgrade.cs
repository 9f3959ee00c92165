/*
 * Runs the weapon upgrade window: it shows a gun's current and next-level stats and the cost in
 * gold or gems plus spare parts, and applies the upgrade when both can be paid. Show stores the
 * weapon and its sprite index, activates the window and calls UpdateState, which fills the labels
 * and caches the price and part needs in fields. ClickedUprade reads those cached fields and
 * spends the currency and parts. UpgradeGun then raises the level and runs UpdateState again, so
 * the cache matches the new level. WeaponUpgradeNeed is the table of parts that each level step
 * needs.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Parallel tables indexed by the current level's gun_level: UpgradeNeedType gives the part kind
/// and UpgradeNeedNum the count, so both must keep the same length of 10.
/// </summary>
public class WeaponUpgradeNeed
{
    public static DropGoodsType[] UpgradeNeedType =
    {
        DropGoodsType.GunPart1,
        DropGoodsType.GunPart1,
        DropGoodsType.GunPart1,
        DropGoodsType.GunPart2,
        DropGoodsType.GunPart2,
        DropGoodsType.GunPart2,
        DropGoodsType.GunPart3,
        DropGoodsType.GunPart3,
        DropGoodsType.GunPart3,
        DropGoodsType.GunPart4
    };

    /// <summary>
    /// Example: gun_level 4 gives GunPart2 and 15 parts; gun_level 9 gives GunPart4 and 5.
    /// </summary>
    public static int[] UpgradeNeedNum =
    {
        5,
        15,
        25,
        5,
        15,
        25,
        5,
        15,
        25,
        5
    };
}

public class UI_Shop_Upgrade : MonoInstance<UI_Shop_Upgrade>, UIBase
{
    public UI_Shop uiShop;

    public UI_AnimationCtrl uiAnimationCtrl;
    public UIButton buttonUpgrade;
    public UIButton buttonBack;

    public UILabel labelGunName;
    public UISprite spriteGun;
    public UILabel labelCurLevel;

    public UISprite spritePrice;
    public UILabel labelPrice;

    public UISprite spriteNeedPart;
    public UILabel lNeedPartName;
    public UILabel labelNeedNum;
    public UILabel labelHaveNum;

    public UILabel labelPowerBefore;
    public UILabel labelPowerAfter;
    public UILabel labelAmmoBefore;
    public UILabel labelAmmoAfter;
    public UILabel labelRangeBefore;
    public UILabel labelRangeAfter;
    public UILabel labelFireRateBefore;
    public UILabel labelFireRateAfter;
    public UILabel labelReloadBefore;
    public UILabel labelReloadAfter;

    public List<GameObject> spriteUps = new List<GameObject>();

    public GameObject MoneyObject;
    public GameObject CostPart;

    /// <summary>
    /// Price and part needs for the next level, cached by UpdateState and spent by ClickedUprade;
    /// they only hold the right values after UpdateState has run for the current weaponID.
    /// </summary>
    private PriceType priceType = PriceType.Gold;
    private int priceCost;
    private DropGoodsType needDropGoodType;
    private int needDropGoodNum;
    private bool buttonEnable = true;
    /// <summary>
    /// Stays -1 until Show sets it; uiIndex picks the gun sprite name from
    /// MyString.UIShopWeaponName.
    /// </summary>
    private int weaponID = -1;
    private int uiIndex;

    private void Start()
    {
        // Both buttons share ButtonOnClicked, which tells them apart by the clicked object.
        UIEventListener.Get(buttonBack.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonUpgrade.gameObject).onClick = ButtonOnClicked;
    }

    private void Update()
    {
        if (!buttonEnable)
        {
            return;
        }
    }

    public void Show(int _ID, int _uiIndex)
    {
        weaponID = _ID;
        uiIndex = _uiIndex;
        // The window is activated and filled by UpdateState before the open animation starts, so
        // it animates in showing this gun's values.
        gameObject.SetActiveRecursively(true);
        UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
        UpdateState();
        uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, AnimationOutFinished);
    }

    public void Hide(bool enforce)
    {
        if (enforce)
        {
            AnimationOutFinished();
        }
        else
        {
            uiAnimationCtrl.Hide(false);
        }
        // Popped in both branches, matching the push in Show.
        UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
    }

    public void AnimationOutFinished()
    {
        gameObject.SetActiveRecursively(false);
    }

    public void EnableButtons()
    {
        buttonEnable = true;
        buttonBack.isEnabled = true;
        buttonUpgrade.isEnabled = true;
    }

    public void DisableButtons()
    {
        buttonEnable = false;
        buttonBack.isEnabled = false;
        buttonUpgrade.isEnabled = false;
    }

    public void KeyEscapeClicked()
    {
        // Escape acts as Back only while the Back button is shown.
        if (buttonBack.gameObject.active)
        {
            ButtonOnClicked(buttonBack.gameObject);
        }
    }

    private void ButtonOnClicked(GameObject button)
    {
        // Back plays the close sound and hides with animation; Upgrade plays the normal sound and
        // tries the purchase.
        if (button == buttonBack.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_close, 1.0f);
            Hide(false);
        }
        else if (button == buttonUpgrade.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1.0f);
            ClickedUprade();
        }
    }

    private void ClickedUprade()
    {
        // Currency is checked first: with Gold 100 and priceCost 150 the store opens for gold and
        // the method returns before parts are checked or anything is spent.
        switch (priceType)
        {
            case PriceType.Gold:
                if (GameDataSave.Gold < priceCost)
                {
                    UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show,
                                                      new StoreParam(PriceType.Gold, UIWindows.Shop));
                    return;
                }
                break;
            case PriceType.Gem:
                if (GameDataSave.Gem < priceCost)
                {
                    UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show,
                                                      new StoreParam(PriceType.Gem, UIWindows.Shop));
                    return;
                }
                break;
        }

        // Each part case checks stock before spending, and currency and parts are deducted and
        // UpgradeGun run only when both checks pass, so a refusal charges nothing.
        switch (needDropGoodType)
        {
            case DropGoodsType.GunPart1:
                if (needDropGoodNum > GameDataSave.GunPart1)
                {
                    UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni("You do not have enough spare parts!");
                    return;
                }
                else
                {
                    switch (priceType)
                    {
                        case PriceType.Gold:
                            GameDataSave.AddGold(-priceCost);
                            break;
                        case PriceType.Gem:
                            GameDataSave.AddGem(-priceCost);
                            break;
                    }

                    // Parts are taken after currency; UpgradeGun then runs UpdateState, so the
                    // have-count label drops by the amount spent, e.g. 20 owned and 15 needed
                    // leaves 5.
                    GameDataSave.GunPart1 -= needDropGoodNum;
                    UpgradeGun();
                }
                break;
            case DropGoodsType.GunPart2:
                if (needDropGoodNum > GameDataSave.GunPart2)
                {
                    UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni("You do not have enough spare parts!");
                    return;
                }
                else
                {
                    switch (priceType)
                    {
                        case PriceType.Gold:
                            GameDataSave.AddGold(-priceCost);
                            break;
                        case PriceType.Gem:
                            GameDataSave.AddGem(-priceCost);
                            break;
                    }

                    GameDataSave.GunPart2 -= needDropGoodNum;
                    UpgradeGun();
                }
                break;
            case DropGoodsType.GunPart3:
                if (needDropGoodNum > GameDataSave.GunPart3)
                {
                    UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni("You do not have enough spare parts!");
                    return;
                }
                else
                {
                    switch (priceType)
                    {
                        case PriceType.Gold:
                            GameDataSave.AddGold(-priceCost);
                            break;
                        case PriceType.Gem:
                            GameDataSave.AddGem(-priceCost);
                            break;
                    }

                    GameDataSave.GunPart3 -= needDropGoodNum;
                    UpgradeGun();
                }
                break;
            case DropGoodsType.GunPart4:
                if (needDropGoodNum > GameDataSave.GunPart4)
                {
                    UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni("You do not have enough spare parts!");
                    return;
                }
                else
                {
                    switch (priceType)
                    {
                        case PriceType.Gold:
                            GameDataSave.AddGold(-priceCost);
                            break;
                        case PriceType.Gem:
                            GameDataSave.AddGem(-priceCost);
                            break;
                    }

                    GameDataSave.GunPart4 -= needDropGoodNum;
                    UpgradeGun();
                }
                break;
        }
        // Reached after an upgrade, or when the needed part matches no case; the early returns
        // skip it.
        UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
    }

    private void UpgradeGun()
    {
        // Plays the level-up effect before the stats change.
        uiShop.uiWeaponLevelUp.Show();

        AudioController.GetInstance().PlaySound(AudioName.ui_upgrade, 1.0f);

        // The level is incremented after the effect and sound start, then UpdateState recomputes
        // the labels and cached costs for the new level.
        GunRealtimeData realtime = GunLoader.GetGunRealtimeData(weaponID);
        realtime.currentLevel++;

        UpdateState();
        // Keeps the shop's stat pentagon in step with the new level.
        uiShop.uiPentagon.UpdatePentagon();
        AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.gun_upgrade, realtime.currentLevel);
    }

    private void UpdateState()
    {
        GunOriData ori = GunLoader.GetGunOriData(weaponID);
        GunRealtimeData realtime = GunLoader.GetGunRealtimeData(weaponID);

        // Name, sprite and level label are set before the max-level check, so they show at every
        // level.
        labelGunName.text = ori.name;
        spriteGun.spriteName = MyString.UIShopWeaponName[uiIndex];
        spriteGun.MakePixelPerfect();

        // currentLevel counts from zero: 0 is shown as Level 1.
        labelCurLevel.text = "Level " + (realtime.currentLevel + 1).ToString();

        // At level 10 or above there is no next level to compare, so the max-level layout is shown
        // and the price and part fields keep their earlier values.
        if (realtime.currentLevel >= 10)
        {
            // set as max level
            SetMaxLevelUI(weaponID);
            return;
        }

        GunOriData curLevelData = GunLoader.GetOwnedGunLevelData(weaponID);
        // The current and next level records feed the before and after labels.
        GunOriData nextLevelData = GunLoader.GetOwnedGunLevelData(weaponID, realtime.currentLevel + 1);

        labelPowerBefore.text = curLevelData.gun_atk.ToString();
        labelPowerAfter.text = nextLevelData.gun_atk.ToString();

        labelAmmoBefore.text = curLevelData.bullet_num.ToString();
        labelAmmoAfter.text = nextLevelData.bullet_num.ToString();

        labelRangeBefore.text = curLevelData.gun_range.ToString();
        labelRangeAfter.text = nextLevelData.gun_range.ToString();

        labelFireRateBefore.text = curLevelData.shoot_time.ToString();
        labelFireRateAfter.text = nextLevelData.shoot_time.ToString();

        // Reload is the hand type's animation reload time times the gun's reload_time, e.g. 1.5 ×
        // 0.8 = 1.2, shown as 1.20; gun types not listed leave the reload labels unchanged.
        switch ((GunType)ori.gun_type)
        {
            case GunType.DoubleGun:
                labelReloadBefore.text = (AnimationCtrl.bothHandReloadTime * curLevelData.reload_time).ToString("#0.00");
                labelReloadAfter.text = (AnimationCtrl.bothHandReloadTime * nextLevelData.reload_time).ToString("#0.00");
                break;
            case GunType.RightGun:
                labelReloadBefore.text = (AnimationCtrl.rightHandReloadTime * curLevelData.reload_time).ToString("#0.00");
                labelReloadAfter.text = (AnimationCtrl.rightHandReloadTime * nextLevelData.reload_time).ToString("#0.00");
                break;
            case GunType.LongGunRilfe:
            case GunType.LongGunShotgun:
                labelReloadBefore.text = (AnimationCtrl.longGunReloadTime * curLevelData.reload_time).ToString("#0.00");
                labelReloadAfter.text = (AnimationCtrl.longGunReloadTime * nextLevelData.reload_time).ToString("#0.00");
                break;
        }

        // The gem price is checked first, so a level with both prices costs gems.
        if (nextLevelData.price_gem > 0)
        {
            priceType = PriceType.Gem;
            priceCost = nextLevelData.price_gem;

            spritePrice.spriteName = MyString.CommonGemName;
            labelPrice.text = nextLevelData.price_gem.ToString();
        }
        else if (nextLevelData.price_gold > 0)
        {
            priceType = PriceType.Gold;
            priceCost = nextLevelData.price_gold;

            spritePrice.spriteName = MyString.CommonGoldName;
            labelPrice.text = nextLevelData.price_gold.ToString();
        }

        // Indexed by the current level's gun_level, e.g. gun_level 0 needs 5 GunPart1.
        needDropGoodType = WeaponUpgradeNeed.UpgradeNeedType[curLevelData.gun_level];
        needDropGoodNum = WeaponUpgradeNeed.UpgradeNeedNum[curLevelData.gun_level];
        // Each case sets the matching part sprite from MyString.DropGunTypeName, the part's name
        // (empty when no goods record exists), and the needed and owned counts.
        switch (needDropGoodType)
        {
            case DropGoodsType.GunPart1:
                spriteNeedPart.spriteName = MyString.DropGunTypeName[0];

                GoodsOriData goodOri = GoodsLoader.GetGoodsOriData(needDropGoodType);
                if (goodOri != null)
                {
                    lNeedPartName.text = goodOri.name;
                }
                else
                {
                    lNeedPartName.text = string.Empty;
                }

                labelNeedNum.text = needDropGoodNum.ToString();
                labelHaveNum.text = GameDataSave.GunPart1.ToString();

                break;
            case DropGoodsType.GunPart2:
                spriteNeedPart.spriteName = MyString.DropGunTypeName[1];

                goodOri = GoodsLoader.GetGoodsOriData(needDropGoodType);
                if (goodOri != null)
                {
                    lNeedPartName.text = goodOri.name;
                }
                else
                {
                    lNeedPartName.text = string.Empty;
                }

                labelNeedNum.text = needDropGoodNum.ToString();
                labelHaveNum.text = GameDataSave.GunPart2.ToString();
                break;
            case DropGoodsType.GunPart3:
                spriteNeedPart.spriteName = MyString.DropGunTypeName[2];

                goodOri = GoodsLoader.GetGoodsOriData(needDropGoodType);
                if (goodOri != null)
                {
                    lNeedPartName.text = goodOri.name;
                }
                else
                {
                    lNeedPartName.text = string.Empty;
                }

                labelNeedNum.text = needDropGoodNum.ToString();
                labelHaveNum.text = GameDataSave.GunPart3.ToString();
                break;
            case DropGoodsType.GunPart4:
                spriteNeedPart.spriteName = MyString.DropGunTypeName[3];

                goodOri = GoodsLoader.GetGoodsOriData(needDropGoodType);
                if (goodOri != null)
                {
                    lNeedPartName.text = goodOri.name;
                }
                else
                {
                    lNeedPartName.text = string.Empty;
                }

                labelNeedNum.text = needDropGoodNum.ToString();
                labelHaveNum.text = GameDataSave.GunPart4.ToString();
                break;
        }
    }

    private void SetMaxLevelUI(int ID)
    {
        // Hides the upgrade button, every cost display and up marker, then shows the current stats
        // with MAX as the after values.
        buttonUpgrade.gameObject.SetActiveRecursively(false);

        MoneyObject.SetActiveRecursively(false);
        CostPart.SetActiveRecursively(false);
        spritePrice.gameObject.SetActiveRecursively(false);
        labelPrice.gameObject.SetActiveRecursively(false);
        for (int i = 0; i < spriteUps.Count; i++)
        {
            spriteUps[i].SetActiveRecursively(false);
        }

        // Reads the record for the current level only, since no next level exists.
        GunOriData curLevelData = GunLoader.GetOwnedGunLevelData(ID);

        labelPowerBefore.text = curLevelData.gun_atk.ToString();
        labelPowerAfter.text = "MAX";

        labelAmmoBefore.text = curLevelData.bullet_num.ToString();
        labelAmmoAfter.text = "MAX";

        labelRangeBefore.text = curLevelData.gun_range.ToString();
        labelRangeAfter.text = "MAX";

        labelFireRateBefore.text = curLevelData.shoot_time.ToString();
        labelFireRateAfter.text = "MAX";

        // Uses the same reload formula as UpdateState, but reads gun_type from the level record.
        switch ((GunType)curLevelData.gun_type)
        {
            case GunType.DoubleGun:
                labelReloadBefore.text = (AnimationCtrl.bothHandReloadTime * curLevelData.reload_time).ToString("#0.00");
                break;
            case GunType.RightGun:
                labelReloadBefore.text = (AnimationCtrl.rightHandReloadTime * curLevelData.reload_time).ToString("#0.00");
                break;
            case GunType.LongGunRilfe:
            case GunType.LongGunShotgun:
                labelReloadBefore.text = (AnimationCtrl.longGunReloadTime * curLevelData.reload_time).ToString("#0.00");
                break;
        }

        // Set outside the switch so MAX shows for every gun type.
        labelReloadAfter.text = "MAX";
    }
}
