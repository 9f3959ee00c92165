/*
 * Shows a gun's five stats as a pentagon in the shop and controls the upgrade button and the
 * weapon-upgrade tutorial step. Show stores the gun ID and activates the object before
 * UpdatePentagon reads that gun's data, and later refreshes can use the parameterless overload.
 * While the tutorial is on the UpgradWeapon step, a tap, click, Escape or Hide ends it through
 * CloseTutorial, which also saves that the step has been played.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Shop_Pentagon : MonoBehaviour
{
    public UI_Shop uiShop;
    public UI_Shop_ModelUI uiPentagon;
    public UIButton buttonUpgrade;

    /// <summary>
    /// Gun set by the last Show call and read by the parameterless UpdatePentagon.
    /// </summary>
    private int gunID;

    private void Start()
    {
        UIEventListener.Get(buttonUpgrade.gameObject).onClick = ButtonOnClicked;
    }

    private void Update()
    {
        // Polled every frame, but input only closes the tutorial while it is on the upgrade step.
        if (UI_Manage.GetInstance().uiCommon.uiTutorial.GetCurStep() == TutorialStep.UpgradWeapon)
        {
            if (Input.GetKeyDown(KeyCode.Escape) ||
                (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) ||
                        Input.GetMouseButtonDown(0))
            {
                CloseTutorial();
            }
        }
    }

    public void Hide()
    {
        if (UI_Manage.GetInstance().uiCommon.uiTutorial.GetCurStep() == TutorialStep.UpgradWeapon)
        {
            CloseTutorial();
        }
        gameObject.SetActiveRecursively(false);
    }

    private void CloseTutorial()
    {
        // Setting this saved flag stops UpdatePentagon from opening the step again unless
        // ShouldShowUprageWeapon is set.
        GameDataSave.HasPlayedUpgradWeapon = true;
        UI_Manage.GetInstance().uiCommon.uiTutorial.SetTutorialShow(TutorialStep.FinishedAll);
    }

    public void Show(int _GunID)
    {
        gunID = _GunID;
        gameObject.SetActiveRecursively(true);
        UpdatePentagon();
    }

    public void EnableButtons()
    {
        buttonUpgrade.isEnabled = true;
    }

    public void DisableButtons()
    {
        buttonUpgrade.isEnabled = false;
    }

    private void ButtonOnClicked(GameObject button)
    {
        if (button == buttonUpgrade.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1.0f);
            uiShop.ShowUpgradeWindow();
        }
    }

    public void UpdatePentagon()
    {
        UpdatePentagon(gunID);
    }

    public void UpdatePentagon(int gunID)
    {
        GunOriData ori = GunLoader.GetGunOriData(gunID);
        GunRealtimeData realtime = GunLoader.GetGunRealtimeData(gunID);

        // Owned guns below level 10 show the button and may start the tutorial, unowned guns hide
        // it, and owned guns at level 10 or above keep it visible.
        if (realtime.own && realtime.currentLevel < 10)
        {
            buttonUpgrade.gameObject.SetActiveRecursively(true);

            // && binds tighter than ||, so the step opens after the main tutorial if it has not
            // been played yet, or whenever the shop flag is set; the flag is cleared here so it
            // fires once.
            if (GameDataSave.HasPlayedTutorial && !GameDataSave.HasPlayedUpgradWeapon ||
               uiShop.ShouldShowUprageWeapon)
            {
                uiShop.ShouldShowUprageWeapon = false;
                UI_Manage.GetInstance().uiCommon.uiTutorial.SetTutorialShow(TutorialStep.UpgradWeapon);
            }
        }
        else if (!realtime.own)
        {
            buttonUpgrade.gameObject.SetActiveRecursively(false);
        }
        else
        {
            buttonUpgrade.gameObject.SetActiveRecursively(true);
        }

        if (realtime.own)
        {
            // Owned guns use their level stats instead of the base data.
            ori = GunLoader.GetOwnedGunLevelData(gunID);
        }

        // Order is attack, ammo, reload, shot interval, range; each raw stat goes through its
        // MathfVec function before the list builds the pentagon.
        List<float> listFloat = new List<float>();

        float statValue = 1.0f;
        statValue = MathfVec.GetPower01(ori.gun_atk);
        listFloat.Add(statValue);

        statValue = MathfVec.GetAMMD01(ori.bullet_num);
        listFloat.Add(statValue);

        statValue = MathfVec.GetReload01(ori.reload_time);
        listFloat.Add(statValue);

        statValue = MathfVec.GetShootBetweenTime01(ori.shoot_time);
        listFloat.Add(statValue);

        statValue = MathfVec.GetShootRange01(ori.gun_range);
        listFloat.Add(statValue);

        uiPentagon.Show(UI_Shop_GunPentagon.Instance.GeneratePentagon(listFloat));
    }
}
