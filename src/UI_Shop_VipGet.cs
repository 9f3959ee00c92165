/*
 * Popup that shows and grants a VIP level's daily reward. Show activates and enables the window,
 * then UpdateState reads up to two reward rows, displays them, adds the goods to the player,
 * records the reward day and refreshes the VIP window, all before the open animation plays. Each
 * call to UpdateState grants the goods again.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Shop_VipGet : MonoBehaviour
{
    public UI_AnimationCtrl uiAnimationCtrl;
    public UI_VipWindow uiVipWindow;

    public UIButton btOK;

    public UILabel lItem1Name;
    public UISprite sItem1;
    public UILabel lItem1Num;

    public UILabel lItem2Name;
    public UISprite sItem2;
    public UILabel lItem2Num;

    private void Start()
    {
        UIEventListener.Get(btOK.gameObject).onClick = ButtonOnClicked;
    }

    public void Show(int vipLevel)
    {
        gameObject.SetActiveRecursively(true);
        EnableButtons();
        UpdateState(vipLevel);
        UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
        uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, AnimationOutFinished);
    }

    /// <summary>
    /// A forced hide deactivates at once; otherwise the finish callback passed in Show does it. The
    /// Escape listener is popped either way.
    /// </summary>
    public void Hide(bool enforce)
    {
        if (enforce)
        {
            gameObject.SetActiveRecursively(false);
        }
        else
        {
            uiAnimationCtrl.Hide(false);
        }
        UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
    }

    public void AnimationOutFinished()
    {
        gameObject.SetActiveRecursively(false);
    }

    public void EnableButtons()
    {
        btOK.isEnabled = true;
    }

    public void DisableButtons()
    {
        btOK.isEnabled = false;
    }

    public void KeyEscapeClicked()
    {

    }

    private void ButtonOnClicked(GameObject button)
    {
        if (button == btOK.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_close, 1.0f);
            Hide(false);
        }
    }

    public void UpdateState(int vipLevel)
    {
        List<int> ids = new List<int>();
        List<int> values = new List<int>();

        // Fills ids and values as parallel lists: ids[i] is a goods record and values[i] is its
        // count.
        VipDailyBonusLoader.GetLevelReward(vipLevel, ref ids, ref values);

        // With no rows both counts show x0, and the method returns before anything is granted or
        // the reward day is saved.
        if (ids.Count <= 0)
        {
            lItem1Num.text = "x0";
            lItem2Num.text = "x0";
            return;
        }
        //<< line 1
        GoodsOriData goodsOri = GoodsLoader.GetGoodsOriData(ids[0]);
        sItem1.spriteName = MyString.GetDropItemUIName(goodsOri.dropGoodsType);
        sItem1.MakePixelPerfect();

        lItem1Num.text = "x" + values[0].ToString();
        lItem1Name.text = goodsOri.name;

        // The goods are granted here alongside the display, so the reward is added once per
        // UpdateState call.
        MissionCtrl.AddPlayerGoods(goodsOri.dropGoodsType, values[0]);
        //>>

        //<< line 2, shown as x0 when the level has one row
        lItem2Num.text = "x0";
        // Rows past the second are not shown or granted.
        if (ids.Count > 1)
        {
            goodsOri = GoodsLoader.GetGoodsOriData(ids[1]);
            sItem2.spriteName = MyString.GetDropItemUIName(goodsOri.dropGoodsType);
            sItem2.MakePixelPerfect();

            lItem2Num.text = "x" + values[1].ToString();
            lItem2Name.text = goodsOri.name;

            MissionCtrl.AddPlayerGoods(goodsOri.dropGoodsType, values[1]);
        }
        //>>

        GameDataSave.VipRewardDay = MathfVec.GetServeDayTime();
        uiVipWindow.UpdateState();
    }
}
