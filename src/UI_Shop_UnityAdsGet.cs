/*
 * Popup that grants 200 gold when its OK button is pressed. Show hides the video icon, registers
 * the Escape listener and plays the open animation; Hide restores the icon when needVideoIcon is
 * set and unregisters the listener.
 */
using UnityEngine;

public class UI_Shop_UnityAdsGet : MonoBehaviour
{
    public UI_AnimationCtrl uiAnimationCtrl;
    public UIButton buttonOk;

    private void Start()
    {
        UIEventListener.Get(buttonOk.gameObject).onClick = ButtonOnClicked;
    }

    public void Show()
    {
        Adunion4Unity.Instance.HiddenVideoIcon();
        gameObject.SetActiveRecursively(true);
        UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
        // AnimationOutFinished is passed as the close callback, so a non-forced Hide deactivates
        // the object when its animation ends.
        uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, AnimationOutFinished);
    }

    public void Hide(bool enforce)
    {
        if(Adunion4Unity.needVideoIcon)
        {
            Adunion4Unity.Instance.ShowVideoIcon();
        }
        if (enforce)
        {
            AnimationOutFinished();
        }
        else
        {
            uiAnimationCtrl.Hide(false);
        }
        // Popped in both branches, so the push in Show is matched.
        UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
    }

    public void AnimationOutFinished()
    {
        gameObject.SetActiveRecursively(false);
    }

    public void EnableButtons()
    {
        buttonOk.isEnabled = true;
    }

    public void DisableButtons()
    {
        buttonOk.isEnabled = false;
    }

    public void KeyEscapeClicked()
    {

    }

    private void ButtonOnClicked(GameObject button)
    {
        Debug.Log("+++ UI_Shop_UnityAdsGet.ButtonOnClicked(GameObject) : Void");
        if (button == buttonOk.gameObject)
        {
            GameDataSave.AddGold(200);
            // Saves the new total after AddGold, then refreshes the money display.
            GameDataSave.SaveGold(GameDataSave.Gold);
            UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
            Hide(false);
        }
    }

    public void OnEnable()
    {
        // Runs on every activation, including the one in Show.
        AdVedioCallBack.Instance.SetVideoBtnText();
    }
}
