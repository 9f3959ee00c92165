/*
 * Drives the in-game HUD shown while the player roams a scene. It wires its buttons to a click
 * handler and a press handler, turns presses and joystick moves into flags and positions on the
 * static InputPool that the game reads, and opens other windows through UI_Manage messages tagged
 * with UIWindows.PlayingUI as the return target. Show turns on the shared joystick, camera-rotate,
 * coin and blood widgets and the child controllers, and Hide turns them off again. Gameplay calls
 * the public Check and Set methods to refresh which buttons fit the current scene, weapon and
 * horse state. SetTutorialStep builds a reduced HUD for each tutorial step.
 */
using UnityEngine;

/// <summary>
/// Singleton through MonoInstance that implements UIBase, so UI_Manage can call Show and Hide with
/// an object parameter; neither method reads that parameter.
/// </summary>
public class UI_PlayingUI : MonoInstance<UI_PlayingUI>, UIBase
{
    # region Cached
    /// <summary>
    /// Plays the alpha fade when the HUD is shown and is told to hide when the HUD hides.
    /// </summary>
    public UI_AnimationCtrl uiAnimationCtrl;

    public UIButton buttonPause;
    public UIButton buttonShoot;
    /// <summary>
    /// Swapped together with buttonShoot.normalSprite in CheckShootAndReloadButton, so the idle
    /// sprite and the visible sprite always match.
    /// </summary>
    public UISprite spriteShoot;
    public UIButton buttonHorse;
    public UIButton buttonHorseSprint;
    public UIButton buttonBulletsReload;
    public UIButton buttonFollow;
    public UIButton buttonStore;
    public UIButton buttonMission;
    public TweenScale buttonMissionScale;                       //缩放动画控制 长方形有拖尾控制比较难做 用的自带的

    public UI_PlayingUI_Headshoot uiHeadshoot;
    public UI_PlayingUI_AimedTarget uiAimedTarget;
    public UI_PlayingUI_WeaponCtrl uiWeaponCtrl;
    public UI_PlayingUI_BulletCtrl uiBulletCtrl;
    public UI_PlayingUI_BloodAdd uiBloodAddCtrl;
    public UI_PlayingUI_MissionDescribe uiMissionDescribe;
    /// <summary>
    /// Context button that floats over an interactive collider; its colliderParam decides what
    /// buttonFollow does in ButtonOnClicked.
    /// </summary>
    public UIFollowing uiFollow;
    public UI_TimeLeft uiMissionTimeLeft;

    /// <summary>
    /// Parent of the sprint button and its gauge; SetHorseSprintEnable shows or hides it as a
    /// whole.
    /// </summary>
    public GameObject objectHorseSprint;
    /// <summary>
    /// Group holding the shoot and reload buttons; CheckShootAndReloadButton hides it in the Bar or
    /// when mounted without a bullet gun.
    /// </summary>
    public GameObject ObjectShootAndReload;
    /// <summary>
    /// Filled sprite whose fillAmount is set straight from SetCurrentHorseSprint, so the caller's
    /// value is used as the fill fraction.
    /// </summary>
    public UISprite horseSprint;
    /// <summary>
    /// Crosshair; EnableAimCenterUI keeps it hidden in the Bar scene whatever the caller asks.
    /// </summary>
    public GameObject AimCenterUI;
    # endregion

    # region Pivates
    /// <summary>
    /// Set by EnableButtons and cleared by DisableButtons. While it is false, Update skips the
    /// sprint polling, and it starts false so nothing is polled before buttons are first enabled.
    /// </summary>
    bool buttonEnable = false;
    /// <summary>
    /// Makes the reset of localScale to one happen once, on whichever of Show or SetTutorialStep
    /// runs first.
    /// </summary>
    bool hasSetScale = false;
    /// <summary>
    /// Real time of the last accepted click, shared by ButtonOnClicked and CommonButtonClicked.
    /// realtimeSinceStartup ignores Time.timeScale, so a paused game does not freeze the 0.1 s
    /// debounce.
    /// </summary>
    float LastButtonClickedTime = 0;

    /// <summary>
    /// Last collider type passed to SetUIFollowTarget and returned by GetCurrentColliderType;
    /// ButtonOnClicked reads uiFollow.colliderParam instead.
    /// </summary>
    ColliderType collideType;
    #endregion

    #region World-able Adapter
    /// <summary>
    /// Adjusted by hand in the move-to-destination tutorial step, before the HUD tree is toggled.
    /// </summary>
    public ScreenAdaptorRoot screenAdaptorRoot;
    #endregion

    #region UI from
    void Start()
    {
        // Every click goes through ButtonOnClicked, which tells the buttons apart by comparing the
        // sender with each button's GameObject.
        UIEventListener.Get(buttonPause.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonShoot.gameObject).onClick = ButtonOnClicked;
        // Shoot also gets onPress, so holding it keeps InputPool.buttonShootPressing true from
        // press to release, while the click raises a one-shot flag.
        UIEventListener.Get(buttonShoot.gameObject).onPress = ButtonOnPressing;
        // Sprint is wired for press only; ButtonOnPressing sets and clears its held flag and
        // pushes the joystick forward.
        UIEventListener.Get(buttonHorseSprint.gameObject).onPress = ButtonOnPressing;
        UIEventListener.Get(buttonHorse.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonBulletsReload.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonFollow.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonStore.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonMission.gameObject).onClick = ButtonOnClicked;        
    }
    /// <summary>
    /// While sprint is held and the joystick is not being touched, feeds a straight-ahead value
    /// (0,1) into On_JoystickHolding every frame, so the horse keeps running forward.
    /// </summary>
    void Update()
    {        
        if (!buttonEnable)
            return;

        // Also requires the sprint button to be active, so the held flag has no effect once
        // SetHorseSprintEnable(false) hides the sprint group.
        if (InputPool.buttonHorseSprint && buttonHorseSprint.gameObject.active && (!InputPool.IsTouchingRock) )
        {
           On_JoystickHolding(new Vector2(0, 1), new Vector2(0, 1));
        }
    }

    /// <summary>
    /// Container that the gameplay update methods switch on before they touch a child widget;
    /// tutorial steps switch it on as well.
    /// </summary>
    public GameObject ScaleObjectForTutorial;
    /// <summary>
    /// Extra button group that several tutorial steps switch on.
    /// </summary>
    public GameObject objectButtonsForTutorial;
    #endregion

    #region UI Show
    /// <summary>
    /// Order matters here. The tree is first activated recursively, which shows every child, and
    /// only then do the Check and Set calls hide what does not fit the current scene, horse and
    /// weapon. The headshoot, aimed-target and countdown popups are hidden again on every Show.
    /// </summary>
    public void Show(object param)
    {
        // Raises the ad video icon flag and routes finished reward videos to VideoCallBack; Hide
        // clears the flag and hides the icon.
        Adunion4Unity.needVideoIcon2 = true;
        AdVedioCallBack.Instance.SetCallback(this.VideoCallBack);
        Adunion4Unity.Instance.ShowVideoIcon2();
        
        Debug.Log("+++ UI_Playing.Show()");
        if (!hasSetScale)
        {
            transform.localScale = Vector3.one;
            hasSetScale = true;
        }
        
        // Recursive activation also turns on children that earlier scene checks had hidden, so
        // every check below has to run after it.
        gameObject.SetActiveRecursively(true);

        ScaleObjectForTutorial.active = true;

        uiAimedTarget.Hide();
        CheckOnHorseEnable();
        SetHorseSprintEnable(GameCtrl.GetInstance().GetIsOnHorse());
        // Has to come after activation, because CheckShootAndReloadButton returns early while the
        // HUD is inactive.
        CheckShootAndReloadButton();
        EnableAimCenterUI(GameCtrl.GetInstance().GetIsHoldingGun());        
        uiWeaponCtrl.Show(this);        
        // The follow button starts hidden until gameplay calls SetUIFollowActive(true).
        SetUIFollowActive(false);
        uiBulletCtrl.Show();
        uiBloodAddCtrl.Show(this);

        uiMissionTimeLeft.Hide();
        // Starts the mission button pulse when a daily mission reward can be collected, and stops
        // it otherwise.
        CheckButtonMissionScale();
		UpdateMissionDescribeState();       
        ShowMiniMap();

        ShowUICommon();
        // Pushes the escape handler onto UI_Manage's listener stack; Hide pops the same delegate,
        // so Show and Hide have to stay paired.
        UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
        // Points mini map clicks at CommonButtonClicked, where MiniMapPack opens the full map.
        UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.SetMiniMapLisener(this.CommonButtonClicked);
        
        uiHeadshoot.Hide();

        // Sets buttonEnable, which lets Update start polling the sprint button.
        EnableButtons();

        // On a very bad phone this hides the mission button again after the recursive activation
        // above showed it.
        CheckPhonePermance();

        // ani
        uiAnimationCtrl.Show(UIAnimationType.Alpha, null, AnimationOutFinished);
    }

    /// <summary>
    /// Shows the shared joystick and binds its start, hold and end callbacks to this class, so
    /// joystick motion lands in InputPool. It also shows camera rotate, coins and gems, and blood,
    /// and routes their buttons to CommonButtonClicked. The move-to-destination tutorial step
    /// repeats the joystick part by hand.
    /// </summary>
    public void ShowUICommon()
    {
        UI_Manage.GetInstance().uiCommon.Show(UICommonType.MyJoystick, null);
        UI_Manage.GetInstance().uiCommon.uiJoystick.SetJoystickStart(On_JoystickMoveStart);
        UI_Manage.GetInstance().uiCommon.uiJoystick.SetJoystickHolding(On_JoystickHolding);
        UI_Manage.GetInstance().uiCommon.uiJoystick.SetJoystickEnd(On_JoystickMoveEnd);
        UI_Manage.GetInstance().uiCommon.Show(UICommonType.UICamerRotate, null);
        UI_Manage.GetInstance().uiCommon.Show(UICommonType.Coin_Gem, CommonButtonClicked);
        UI_Manage.GetInstance().uiCommon.Show(UICommonType.Blood, CommonButtonClicked);
    }

    /// <summary>
    /// Mini map with hint markers; Hide hides it again.
    /// </summary>
    public void ShowMiniMap()
    {
        MiniMapCtrl.Instance.Show(MiniMapState.MiniMapWithHints);
    }

    /// <summary>
    /// Deactivates only the root right away, hides what Show and ShowUICommon showed, pops the
    /// escape handler and tells the animation controller to hide. buttonEnable is left as it is,
    /// but Unity does not call Update on an inactive object.
    /// </summary>
    public void Hide(object param)
    {
        Debug.Log("+++ UI_Playing.HIde");
        Adunion4Unity.needVideoIcon2 = false;
        Adunion4Unity.Instance.HiddenVideoIcon();
        
        gameObject.active = false;
        MiniMapCtrl.Instance.Hide();
        UI_Manage.GetInstance().uiCommon.Hide(UICommonType.UICamerRotate);
        UI_Manage.GetInstance().uiCommon.Hide(UICommonType.Coin_Gem);
        UI_Manage.GetInstance().uiCommon.Hide(UICommonType.Blood);
        UI_Manage.GetInstance().uiCommon.Hide(UICommonType.MyJoystick);
        UI_Manage.GetInstance().PopInputEscapeLisener(this.KeyEscapeClicked);
        uiAnimationCtrl.Hide(false);
    }

    /// <summary>
    /// Switches off every child recursively, so the next Show has to reactivate the tree
    /// recursively.
    /// </summary>
    public void AnimationOutFinished()
    {
        gameObject.SetActiveRecursively(false);
    }
    #endregion


    #region Button Lisener
    /// <summary>
    /// Sets the gate flag and re-enables every HUD button, the child controllers and the shared
    /// common UI.
    /// </summary>
    public void EnableButtons()
    {
        this.buttonEnable = true;

        buttonPause.isEnabled = true;
        buttonShoot.isEnabled = true;
        buttonHorse.isEnabled = true;
        buttonHorseSprint.isEnabled = true;
        buttonBulletsReload.isEnabled = true;
        buttonFollow.isEnabled = true;
        buttonStore.isEnabled = true;
        buttonMission.isEnabled = true;

        uiMissionDescribe.EnableButtons();
        UI_Manage.GetInstance().uiCommon.EnableButtons();
        uiBulletCtrl.EnableButtons();
        uiBloodAddCtrl.EnableButtons();
        uiWeaponCtrl.EnableButtons();
    }

    /// <summary>
    /// Clears the gate flag so Update stops making sprint input, and disables the HUD and child
    /// controller buttons. The shared common widgets are not disabled here, so callers that need
    /// them off, such as the MiniMapPack branch, hide them separately.
    /// </summary>
    public void DisableButtons()
    {
        this.buttonEnable = false;

        buttonPause.isEnabled = false;
        buttonShoot.isEnabled = false;
        buttonHorse.isEnabled = false;
        buttonHorseSprint.isEnabled = false;
        buttonBulletsReload.isEnabled = false;
        buttonFollow.isEnabled = false;
        buttonStore.isEnabled = false;
        buttonMission.isEnabled = false;

        uiMissionDescribe.DisableButtons();
        uiBulletCtrl.DisableButtons();
        uiBloodAddCtrl.DisableButtons();
        uiWeaponCtrl.DisableButtons();
    }

    /// <summary>
    /// Escape acts as the pause button, but only while that button is showing; it goes through
    /// ButtonOnClicked, so the 0.1 s debounce applies.
    /// </summary>
    public void KeyEscapeClicked()
    {
        if (buttonPause.gameObject.active)
        {
            ButtonOnClicked(buttonPause.gameObject);
        }
    }

    /// <summary>
    /// Called on both press and release, with press telling which. For shoot it only mirrors the
    /// held state. For sprint it mirrors the state and also drives the joystick, unless the player
    /// is already touching the joystick, so steering by hand is not overwritten.
    /// </summary>
    public void ButtonOnPressing(GameObject button, bool press)
    {
 		if (button == buttonShoot.gameObject)
        {
            InputPool.buttonShootPressing = press;
        }
        else if (button == buttonHorseSprint.gameObject)
        {
            InputPool.buttonHorseSprint = press;


            if (press)
            {
 				// A press plays a pat sound and, if the joystick is untouched, injects a forward
 				// hold of (0,1) at once.
 				AudioController.GetInstance().PlaySound(AudioName.horse_pat, 1);
                if (!InputPool.IsTouchRockBegin)
                {
                   On_JoystickHolding(new Vector2(0, 1), new Vector2(0, 1));
                }
            }
            else
            {
                // On release without a joystick touch, buttonHorseSprint was just set to false, so
                // On_JoystickMoveEnd takes its full-stop branch and clears the touch flags.
                if (!InputPool.IsTouchRockBegin)
                {
                    On_JoystickMoveEnd(new Vector2(0, 1), new Vector2(0, 1));
                }
            }
        }
    }

    /// <summary>
    /// Routes each HUD button click. Most branches only raise a one-shot flag on InputPool for the
    /// game to consume, or ask UI_Manage to open a window with PlayingUI as the return target.
    /// Messages meant for the tutorial go to the game controller's state machine only while
    /// HasPlayedTutorial is false.
    /// </summary>
    void ButtonOnClicked(GameObject button)
    {
        // Debounce: a click at 5.00 s sets the reference, one at 5.06 s is dropped because 0.06 <
        // 0.1, and one at 5.12 s passes and becomes the new reference.
        if ((Time.realtimeSinceStartup - LastButtonClickedTime) < 0.1f)
            return;
        LastButtonClickedTime = Time.realtimeSinceStartup;

        if (button == buttonShoot.gameObject)
        {
            InputPool.buttonShootClicked = true;
        }
        else if (button == buttonMission.gameObject)
        {
            // Opening the mission window stops the pulse on its button; CheckButtonMissionScale
            // can start it again later.
            CloseButtonMissionScale();
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1);
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_ReplayMission_Show, UIWindows.PlayingUI);
        }
        else if (button == buttonHorse.gameObject)
        {
            InputPool.buttonOnHorse = true;
            // The message is addressed to the game controller entity, so it is sent only when a
            // GameCtrl exists and the tutorial is not yet finished.
            if (!GameDataSave.HasPlayedTutorial && GameCtrl.GetInstance() != null)
            {
                MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().gameCtrlEntity.ID(), FSMMessageType.ClickedRideHorse);
            }
        } 
        else if (button == buttonHorseSprint.gameObject)
        {
            InputPool.buttonHorseSprint = true;
        }
        else if (button == buttonBulletsReload.gameObject)
        {
            InputPool.buttonBulletsReload = true;
        } 
        else if (button == buttonPause.gameObject)
        {
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1);
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Pause_Show, UIWindows.PlayingUI);
        }
        else if (button == buttonStore.gameObject)
        {
            // A very bad phone gets a not-supported hint in place of the shop, and nothing else
            // happens.
            if (GameSystemSetting.IsVeryBadPhone())
            {
                UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(MyString.NotSupport);
                return;
            }
			// Swaps the ambient music for the main music before opening the clothes shop.
			AudioController.GetInstance().ClearMusic(AudioName.env);
            AudioController.GetInstance().PlaySound(AudioName.music_main, 1);
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1);
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Shop_Show, new ShopParam(ShopWindow.Clothes, UIWindows.PlayingUI));
            // During the tutorial, the first store click moves the store step forward; once that
            // step is finished, a click only hides the tutorial words.
            if (!GameDataSave.HasPlayedTutorial && GameCtrl.GetInstance() != null)
            {
                if (!GameDataSave.TutorialStoreFinshed)
                {
                    MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().gameCtrlEntity.ID(), FSMMessageType.ClickedButtonStore);
                }
                else
                {
                    UI_Manage.GetInstance().uiCommon.uiTutorial.HideAllWordsTemp();
                }
            }
        }
        else if (button == buttonFollow.gameObject)
        {
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1);
            // The action depends on the collider the follow button is attached to. Mission senders
            // open the accept window for that mission, scene doors quit to the matching scene for
            // fighting, minigames open their ready-to-enter window, and nearby animals or NPCs
            // send a click message to the mission entity. Any other type only plays the click
            // sound.
            switch (uiFollow.colliderParam.collideType)
            {
                case ColliderType.MissionMainSender:
                case ColliderType.MissionBranchSender:
                    // Mission sender colliders have to carry a ColliderMissionParam in
                    // extraCollider, or this cast throws.
                    ColliderMissionParam colliderMissionParam = (ColliderMissionParam)uiFollow.colliderParam.extraCollider;
                    UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MissionRelate_Show, new UIMissionRelatePara(MissionRelateWindows.MissionAccept, UIWindows.PlayingUI, colliderMissionParam.missionType, colliderMissionParam.missionID));
                    break;
                case ColliderType.SceneInOut_Bar:
                    GameCtrl.GetInstance().Quit( GameScenes.Bar, SceneState.ForFighting);
                    break;
                case ColliderType.SceneInOut_Cell:
                    GameCtrl.GetInstance().Quit(GameScenes.Cell, SceneState.ForFighting);
                    break;
                case ColliderType.SceneInOut_Canyon:
                    GameCtrl.GetInstance().Quit(GameScenes.Canyon, SceneState.ForFighting);
                    break;
                case ColliderType.SceneInOut_Cemetery:
                    GameCtrl.GetInstance().Quit(GameScenes.Cemetery, SceneState.ForFighting);
                    break;
                case ColliderType.SceneInOut_Forest:
                    GameCtrl.GetInstance().Quit(GameScenes.Forest, SceneState.ForFighting);
                    break;
                case ColliderType.SceneInOut_Mine:
                    GameCtrl.GetInstance().Quit(GameScenes.Mine, SceneState.ForFighting);
                    break;
                case ColliderType.SceneInOut_NoviceVillage:
                    GameCtrl.GetInstance().Quit(GameScenes.NoviceVillage, SceneState.ForFighting);
                    break;
                case ColliderType.ShootingPractice:
                    UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_ShootPractice_Show, new UISpPara(ShootPracticeWindows.Ready2Enter, UIWindows.PlayingUI));                    
                    break;
                case ColliderType.Dart:
                    UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Dart_Show, new UIDartPara(DartWindows.Ready2Enter, UIWindows.PlayingUI));
                    break;
                case ColliderType.TwentyOne:
                    UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_TwentyOne_Show, new UIToPara(TwentyOneWindows.Ready2Enter, UIWindows.PlayingUI));
                    break;
                case ColliderType.QuickDraw:
                    UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_QuickDraw_Show, new UIQrPara(QuickDrawWindows.Ready2Enter, UIWindows.PlayingUI));
                    break;
                case ColliderType.HorseRide:
                    UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_HorseRide_Show, new UIHrPara(HorseRideWindows.Ready2Enter, UIWindows.PlayingUI));
                   break;
           
                // Both cases send the same message with no collider type in it, so the receiver
                // cannot tell an animal from an NPC.
                case ColliderType.NearAnimal:
                case ColliderType.NearNpc:
                    MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().m_MissionEntity.ID(),
                FSMMessageType.Mission_ClickAnimalButton);
                    break;
            }
        }
    }

    /// <summary>
    /// Handles the buttons of the shared common UI: currency, blood and the mini map. It shares
    /// LastButtonClickedTime with ButtonOnClicked, so a HUD click and a common click 0.05 s apart
    /// count as one.
    /// </summary>
    public void CommonButtonClicked(UICommonButtons button)
    {
        if ((Time.realtimeSinceStartup - LastButtonClickedTime) < 0.1f)
            return;
        LastButtonClickedTime = Time.realtimeSinceStartup;
        switch (button)
        {
            case UICommonButtons.GemAdd:
                // Gem add and gold add both open the store, each with its own price type.
                UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(PriceType.Gem, UIWindows.PlayingUI));
                break;
            case UICommonButtons.GoldAdd:
                UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(PriceType.Gold, UIWindows.PlayingUI));
                break;
            case UICommonButtons.BloodAdd:
                // Very bad phones get the not-supported hint here, as they do for the HUD store
                // button.
                if(GameSystemSetting.IsVeryBadPhone())
                {
                      UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(MyString.NotSupport);
                      return;
                }
                UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Shop_Show, new ShopParam(ShopWindow.Supplies, UIWindows.PlayingUI));
                break;
            case UICommonButtons.MiniMapPack:
				AudioController.GetInstance().ClearMusic(AudioName.env);
				AudioController.GetInstance().PlaySound(AudioName.music_main, 1);
                // The map takes the HUD's buttons and joystick, which its back gives back.
                DisableButtons();
                UI_Manage.GetInstance().uiCommon.Hide(UICommonType.MyJoystick);
                UI_Manage.GetInstance().uiCommon.Hide(UICommonType.UICamerRotate);
                UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Map_Show, UIWindows.PlayingUI);
                // Same tutorial pattern as the store button: the first map click moves the map
                // step forward, and once that step is finished a click only hides the words.
                if (!GameDataSave.HasPlayedTutorial && GameCtrl.GetInstance() != null)
                {
                    if (!GameDataSave.TutorialMapFinshed)
                    {
                        MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().gameCtrlEntity.ID(), FSMMessageType.ClickedButtonMap);
                    }
                    else
                    {
                        UI_Manage.GetInstance().uiCommon.uiTutorial.HideAllWordsTemp();
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Opens the weapon shop. The tutorial words are hidden first, even on a very bad phone where
    /// the shop itself is refused.
    /// </summary>
    public void ButtonWeaponClicked()
    {
        if (!GameDataSave.HasPlayedTutorial && GameCtrl.GetInstance() != null)
        {
            if (GameDataSave.TutorialStoreFinshed)
            {
                UI_Manage.GetInstance().uiCommon.uiTutorial.HideAllWordsTemp();
            }
        }
        if (GameSystemSetting.IsVeryBadPhone())
        {
            UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(MyString.NotSupport);
            return;
        }
        UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Shop_Show, new ShopParam(ShopWindow.Weapon, UIWindows.PlayingUI));
    }
    #endregion

    #region Joystick
    /// <summary>
    /// Touch begin: the previous and current positions both get the start position, so the first
    /// frame shows no movement delta.
    /// </summary>
    public void On_JoystickMoveStart(Vector2 preJoystickPos, Vector2 joystickPos)
    {
        InputPool.IsTouchRockBegin = true;
        InputPool.IsTouchingRock = true;
        InputPool.RockPreTouchingPos = joystickPos;
        InputPool.RockTouchingPos = joystickPos;
    }

    /// <summary>
    /// Called each frame a real touch is held, and by the sprint code with (0,1) for a straight
    /// push forward. It never changes IsTouchRockBegin, so only a real joystick start marks a touch
    /// by hand.
    /// </summary>
    public void On_JoystickHolding(Vector2 preJoystickPos, Vector2 joystickPos)
    {
        InputPool.IsTouchingRock = true;
        InputPool.RockPreTouchingPos = preJoystickPos;
        InputPool.RockTouchingPos = joystickPos;
    }

    /// <summary>
    /// If sprint is still held when the finger lifts, the touch-begin flag drops but IsTouchingRock
    /// stays true and both positions snap to forward (0,1), so the horse keeps running straight.
    /// Otherwise every touch flag clears, the end flag is raised and the last positions are kept.
    /// </summary>
    public void On_JoystickMoveEnd(Vector2 preJoystickPos, Vector2 joystickPos)
    {
        if (InputPool.buttonHorseSprint)
        {
            InputPool.IsTouchRockBegin = false;
            InputPool.RockPreTouchingPos = new Vector2(0, 1);
            InputPool.RockTouchingPos = new Vector2(0, 1);
        }
        else
        {
            InputPool.IsTouchRockBegin = false;
            InputPool.IsTouchingRock = false;
            InputPool.isTouchRockEnd = true;
            InputPool.RockPreTouchingPos = preJoystickPos;
            InputPool.RockTouchingPos = joystickPos;
        }
    }
    #endregion

    #region Playing Inside
    /// <summary>
    /// The gameplay update methods from here on are called from outside. Most of them do nothing
    /// while the HUD is inactive and switch ScaleObjectForTutorial on before updating a child
    /// widget.
    /// </summary>
    public void UpdateGunBullets(int firstNum, int secondNum)
    {
        if (this.gameObject.active)
        {
            ScaleObjectForTutorial.active = true;
            uiBulletCtrl.UpdateGunBullets(firstNum, secondNum);
        }
    }

    public void CheckBloodHints()
    {
        if (this.gameObject.active)
        {
            ScaleObjectForTutorial.active = true;
            uiBloodAddCtrl.CheckBloodHints();
        }
    }

    public void CheckBuyBulletHints(int ID)
    {
        if (this.gameObject.active)
        {
            ScaleObjectForTutorial.active = true;
            uiBulletCtrl.CheckBuyBulletHints(ID);
        }
    }

    /// <summary>
    /// Recursive, so the sprint button and gauge inside follow the parent.
    /// </summary>
    public void SetHorseSprintEnable(bool enable)
    {
        objectHorseSprint.SetActiveRecursively(enable);
    }

    /// <summary>
    /// On a very bad phone the mission button is hidden; nothing here shows it again.
    /// </summary>
    public void CheckPhonePermance()
    {
        if (GameSystemSetting.IsVeryBadPhone())
        {
            buttonMission.gameObject.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// Hides the call-horse button in the Bar or on a very bad phone. It never shows the button
    /// again; Show's recursive activation does that.
    /// </summary>
    public void CheckOnHorseEnable()
    {
        if(GameSceneCtrl.GetCurrentScene() == GameScenes.Bar ||
            GameSystemSetting.IsVeryBadPhone() )
        {
            buttonHorse.gameObject.SetActiveRecursively(false);
        }
    }


    /// <summary>
    /// Starts with everything visible and the BT_gongJi sprite, then hides parts. In the Bar,
    /// unless the phone is very bad, the whole group is hidden. Mounted, the group stays only with
    /// a bullet gun, and reload is hidden when reloading is not possible. On foot with a bullet gun
    /// the same reload rule applies. Otherwise reload is hidden and shoot switches to
    /// BT_gongJiGongJi; on foot with a gun that has no bullet type, for example, the result is no
    /// reload and the BT_gongJiGongJi sprite.
    /// </summary>
    public void CheckShootAndReloadButton()
    {
        if (!this.gameObject.active)
            return;

        // Until the tutorial store step is finished, this returns without changes and leaves the
        // buttons as the tutorial steps set them.
        if (!GameDataSave.TutorialStoreFinshed)
            return;

        ScaleObjectForTutorial.active = true;

        ObjectShootAndReload.SetActiveRecursively(true);

        buttonShoot.normalSprite = "BT_gongJi";
        spriteShoot.spriteName = "BT_gongJi";

        if (GameSceneCtrl.GetCurrentScene() == GameScenes.Bar && !GameSystemSetting.IsVeryBadPhone())
        {
            ObjectShootAndReload.SetActiveRecursively(false);
            // Hiding the group also clears the held-fire flag, so a press in progress does not
            // keep firing after its button disappears.
            InputPool.buttonShootPressing = false;
            return;
        }

        MyPlayerRealtimeData playerRealtimeData = MyPlayerLoader.GetMyPlayerRealtimeData();
        if (GameCtrl.GetInstance().GetIsOnHorse())
        {
            if (playerRealtimeData.isUsingGun)
            {
                if (GameCtrl.GetInstance().myPlayer.HasBulletsGunType())
                {
                    if (!GameCtrl.GetInstance().myPlayer.CanReloadBullets())
                    {
                        buttonBulletsReload.gameObject.SetActiveRecursively(false);
                    }
                }
                else
                {
                    ObjectShootAndReload.SetActiveRecursively(false);
                    InputPool.buttonShootPressing = false;
                }
            }
            else
            {
                ObjectShootAndReload.SetActiveRecursively(false);
                InputPool.buttonShootPressing = false;
            }
        }
        else if (playerRealtimeData.isUsingGun)
        {
            if (GameCtrl.GetInstance().myPlayer.HasBulletsGunType())
            {
                if (!GameCtrl.GetInstance().myPlayer.CanReloadBullets())
                {
                    buttonBulletsReload.gameObject.SetActiveRecursively(false);
                }
            }
            else
            {
                buttonBulletsReload.gameObject.SetActiveRecursively(false);
                buttonShoot.normalSprite = "BT_gongJiGongJi";
                spriteShoot.spriteName = "BT_gongJiGongJi";
            }
        }
        else
        {
            buttonBulletsReload.gameObject.SetActiveRecursively(false);
            buttonShoot.normalSprite = "BT_gongJiGongJi";
            spriteShoot.spriteName = "BT_gongJiGongJi";
        }
    }

    /// <summary>
    /// Writes the given value straight into the sprint gauge fill.
    /// </summary>
    public void SetCurrentHorseSprint(float length)
    {
        horseSprint.fillAmount = length;
    }

    /// <summary>
    /// In the Bar scene the request is overridden to hidden.
    /// </summary>
    public void EnableAimCenterUI(bool active)
    {
        if (GameSceneCtrl.GetCurrentScene() == GameScenes.Bar)
            active = false;

        AimCenterUI.SetActiveRecursively(active);
    }

    public void ShowHeadshoot()
    {
        ScaleObjectForTutorial.active = true;
        uiHeadshoot.Show();
    }

    /// <summary>
    /// Ignored while the HUD is inactive; Show hides the follow button on every call.
    /// </summary>
    public void SetUIFollowActive(bool enable)
    {
        if(this.gameObject.active)
            uiFollow.SetUIFollowActive(enable);
    }

    /// <summary>
    /// Show hides the countdown, so it stays hidden until gameplay calls this again.
    /// </summary>
    public void SetMissionTimeRegulator(float time)
    {
        ScaleObjectForTutorial.active = true;
        uiMissionTimeLeft.SetTimeLeft(time);
    }

    public void DisableMissitonTimeRegulator()
    {
        uiMissionTimeLeft.Hide();
    }

    /// <summary>
    /// Shows the mission description only while a mission runs, and force-hides it outside one.
    /// </summary>
    public void UpdateMissionDescribeState()
    {
        if (!this.gameObject.active)
            return;
        if(MissionCtrl.IsInMission())
            uiMissionDescribe.Show();
        else
            uiMissionDescribe.HideForce();
    }

    /// <summary>
    /// Does nothing while the mission button is hidden, for example after CheckPhonePermance on a
    /// very bad phone.
    /// </summary>
    public void CheckButtonMissionScale()
    {
        if (!buttonMission.gameObject.active)
            return;
        if(DailyMissionLoader.CanRewardDailyMission())
        {
            OpenButtonMissionScale();
        }
        else
        {
            CloseButtonMissionScale();
        }
    }
    //销毁缩放动画 加图片恢复到原始大小
    void CloseButtonMissionScale()
    {
        if (buttonMissionScale.enabled)
        {
            buttonMissionScale.enabled = false;
            buttonMission.transform.localScale = Vector3.one;
        }
    }
    /// <summary>
    /// The enabled check keeps a second call from restarting the pulse; PlayForward followed by
    /// ResetToBeginning starts it from its first frame.
    /// </summary>
    public void OpenButtonMissionScale()
    {
        if(!buttonMissionScale.enabled)
        {
            buttonMissionScale.enabled = true;
            buttonMissionScale.PlayForward();
            buttonMissionScale.ResetToBeginning();
        }
    }
    #endregion
    /// <summary>
    /// Visual kind of the follow button; SetUIFollowTarget picks it from the collider type and maps
    /// it to a sprite name.
    /// </summary>
    enum UIFollowButtonType
    {
        Talk,
        Transmit,
        OpenDoor,
        GetOnHorse,
        ShootingPractice,
        QuickDraw,
        Dart,
        TwentyOne,
        RideHorse,
        GoInCave
    }

    public ColliderType GetCurrentColliderType()
    {
        return this.collideType;
    }

    /// <summary>
    /// Two-step mapping: collider type to button kind, then button kind to sprite name. The name
    /// goes onto both the follow sprite and the button's normal sprite, and MakePixelPerfect then
    /// resizes the sprite. Collider types missing from the first switch keep Talk and show
    /// BTGame_Talk.
    /// </summary>
    public void SetUIFollowTarget(ColliderParam colliderParam, Camera uiCamera, Camera mainCamera)
    {
        collideType = colliderParam.collideType;
        UIFollowButtonType followButtonType = UIFollowButtonType.Talk;
        uiFollow.SetTarget(colliderParam, uiCamera, mainCamera);
        switch (colliderParam.collideType)
        {
            case ColliderType.MissionMainSender:
            case ColliderType.MissionBranchSender:
                followButtonType = UIFollowButtonType.Talk;
                break;
            case ColliderType.ShootingPractice:
                followButtonType = UIFollowButtonType.ShootingPractice;
                break;
            case ColliderType.QuickDraw:
                followButtonType = UIFollowButtonType.QuickDraw;
                break;
            case ColliderType.HorseRide:
                followButtonType = UIFollowButtonType.RideHorse;
                break;
            case ColliderType.Dart:
                followButtonType = UIFollowButtonType.Dart;
                break;
            case ColliderType.TwentyOne:
                followButtonType = UIFollowButtonType.TwentyOne;
                break;
            case ColliderType.SceneInOut_Bar:
                followButtonType = UIFollowButtonType.OpenDoor;
                break;
            case ColliderType.SceneInOut_NoviceVillage:
                // The same village door reads as an open door from inside the Bar and as a
                // transmit everywhere else.
                if (GameSceneCtrl.GetCurrentScene() == GameScenes.Bar)
                {
                    followButtonType = UIFollowButtonType.OpenDoor;
                }
                else
                {
                    followButtonType = UIFollowButtonType.Transmit;
                }
                break;
            case ColliderType.SceneInOut_Cell:
                followButtonType = UIFollowButtonType.Transmit;
                break;
            case ColliderType.SceneInOut_Canyon:
                followButtonType = UIFollowButtonType.Transmit;
                break;
            case ColliderType.SceneInOut_Cemetery:
                followButtonType = UIFollowButtonType.Transmit;
                break;
            case ColliderType.SceneInOut_Forest:
                followButtonType = UIFollowButtonType.Transmit;
                break;
            case ColliderType.SceneInOut_Mine:
                followButtonType = UIFollowButtonType.GoInCave;
                break;
            case ColliderType.NearNpc:
                followButtonType = UIFollowButtonType.Talk;
                break;
            case ColliderType.NearAnimal:
                followButtonType = UIFollowButtonType.GetOnHorse;
                break;
        }

        string spriteName = string.Empty;
        switch (followButtonType)
        {
            case UIFollowButtonType.Talk:
                spriteName = "BTGame_Talk";
                break;
            case UIFollowButtonType.Transmit:
                spriteName = "BTGame_Transmit";
                break;
            case UIFollowButtonType.OpenDoor:
                spriteName = "BTGame_OpenDoor";
                break;
            case UIFollowButtonType.GetOnHorse:
                spriteName = "BTGame_GetOneHorse";
                break;
            case UIFollowButtonType.ShootingPractice:
                spriteName = "BTGame_ShootingPractice";
                break;
            case UIFollowButtonType.QuickDraw:
                spriteName = "BTGame_QuickDraw";
                break;
            case UIFollowButtonType.Dart:
                spriteName = "BTGame_Dart";
                break;
            case UIFollowButtonType.TwentyOne:
                spriteName = "BTGame_TwentyOne";
                break;
            case UIFollowButtonType.RideHorse:
                spriteName = "BTGame_RideHorse";
                break;
            case UIFollowButtonType.GoInCave:
                spriteName = "BTGame_GoInCave";
                break;
        }
        uiFollow.spriteButton.spriteName = spriteName;
        buttonFollow.normalSprite = spriteName;
        uiFollow.spriteButton.MakePixelPerfect();
    }

    /// <summary>
    /// Called when the shop changes a weapon. It refreshes the weapon list if the HUD is visible,
    /// generates the weapon whenever a GameCtrl exists, and then updates the bullet display if the
    /// HUD is visible.
    /// </summary>
    public void ShopWeaponChange(int weaponID, bool isGun)
    {
        if (this.gameObject.active)
            uiWeaponCtrl.uiWeaponList.InitItems();
        if (GameCtrl.GetInstance() != null)
        {
            GameCtrl.GetInstance().GenerateWeapon(weaponID, isGun);
        }
        if (this.gameObject.active)
        {
            SetBulletsActive(weaponID, isGun);
        }
    }

    /// <summary>
    /// Unlike ShopWeaponChange, this updates the bullets even while the HUD is inactive;
    /// CheckShootAndReloadButton still returns early in that case.
    /// </summary>
    public void ChangedWeapon(int ID, bool isGun)
    {
        if (GameCtrl.GetInstance() != null)
            GameCtrl.GetInstance().ChangedWeapon(ID, isGun);
        SetBulletsActive(ID, isGun);
        CheckShootAndReloadButton();
    }

    public void SetBulletsActive(int ID, bool isGun)
    {
        uiBulletCtrl.SetBulletsActive(ID, isGun);
    }

    #region Tutorial
    /// <summary>
    /// Each tutorial step builds its own subset of the HUD on top of whatever the previous step
    /// left, turning on chosen buttons and disabling child controllers. The mission button is
    /// hidden after every step.
    /// </summary>
    public void SetTutorialStep(UIPlayingTutorialStep tutorialStep)
    {
        if (!hasSetScale)
        {
            transform.localScale = Vector3.one;
            hasSetScale = true;
        }
        
        switch (tutorialStep)
        {
            case UIPlayingTutorialStep.Setp_MoveToDest:
                this.screenAdaptorRoot.Adjust();
                // Switching everything off recursively and then turning the root back on leaves
                // only the root and the animation controller active, with the joystick and camera
                // rotate shown through the common UI.
                this.gameObject.SetActiveRecursively(false);
                gameObject.active = true;
                uiAnimationCtrl.gameObject.active = true;
                UI_Manage.GetInstance().uiCommon.Show(UICommonType.MyJoystick, null);
                UI_Manage.GetInstance().uiCommon.uiJoystick.SetJoystickStart(On_JoystickMoveStart);
                UI_Manage.GetInstance().uiCommon.uiJoystick.SetJoystickHolding(On_JoystickHolding);
                UI_Manage.GetInstance().uiCommon.uiJoystick.SetJoystickEnd(On_JoystickMoveEnd);
                UI_Manage.GetInstance().uiCommon.Show(UICommonType.UICamerRotate, null);
                break;
            case UIPlayingTutorialStep.Setp_ShootEnemy:
                uiWeaponCtrl.gameObject.SetActiveRecursively(true);
                uiWeaponCtrl.Show(this);
                ObjectShootAndReload.active = true;
                buttonShoot.gameObject.SetActiveRecursively(true);
                buttonBulletsReload.gameObject.SetActiveRecursively(true);
                UI_Manage.GetInstance().uiCommon.Show(UICommonType.Blood, CommonButtonClicked);
                int curGunID = MyPlayerLoader.GetMyPlayerRealtimeData().gun_kind_ID;
                uiBulletCtrl.SetBulletsActive(curGunID, true);
                CheckBuyBulletHints(curGunID);
                uiBulletCtrl.HideBulletsAdd();
                uiBulletCtrl.DisableButtons();
                uiWeaponCtrl.DisableButtons();
                break;
            case UIPlayingTutorialStep.Step_WaitingClickStore:
                uiWeaponCtrl.gameObject.SetActiveRecursively(true);
                uiWeaponCtrl.Show(this);
                buttonShoot.gameObject.SetActiveRecursively(false);
                buttonBulletsReload.gameObject.SetActiveRecursively(false);
                ScaleObjectForTutorial.active = true;
                objectButtonsForTutorial.active = true;
                buttonStore.gameObject.SetActiveRecursively(true);
                uiBulletCtrl.DisableButtons();
                uiWeaponCtrl.DisableButtons();
                buttonShoot.isEnabled = false;
                buttonBulletsReload.isEnabled = false;
                // Disables the joystick while the step waits for the store click.
                UI_Manage.GetInstance().uiCommon.uiJoystick.DisableJoystick();
                break;
            case UIPlayingTutorialStep.Step_UseKnifeAttack:
                EnableButtons();
                uiWeaponCtrl.gameObject.SetActiveRecursively(true);
                uiWeaponCtrl.Show(this);
                ObjectShootAndReload.active = true;
                ScaleObjectForTutorial.active = true;
                objectButtonsForTutorial.active = true;
                buttonShoot.gameObject.SetActiveRecursively(true);
                buttonStore.gameObject.SetActiveRecursively(true);
                buttonStore.isEnabled = false;
                uiBulletCtrl.DisableButtons();
                uiWeaponCtrl.DisableButtons();
                break;
            case UIPlayingTutorialStep.Step_EnemyDied:
                EnableButtons();
                uiAimedTarget.Hide();
                uiWeaponCtrl.gameObject.SetActiveRecursively(true);
                uiWeaponCtrl.Show(this);
                uiWeaponCtrl.DisableButtons();
                ObjectShootAndReload.active = true;
                buttonShoot.gameObject.SetActiveRecursively(true);
                ScaleObjectForTutorial.active = true;
                objectButtonsForTutorial.active = true;
                buttonStore.gameObject.SetActiveRecursively(true);
                buttonStore.isEnabled = false;
                ShowMiniMap();
                UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.DisableButtons();
                break;
            case UIPlayingTutorialStep.Step_GoPickDrops:
                EnableButtons();
                uiWeaponCtrl.gameObject.SetActiveRecursively(true);
                uiWeaponCtrl.Show(this);
                uiWeaponCtrl.DisableButtons();
                ScaleObjectForTutorial.active = true;
                objectButtonsForTutorial.active = true;
                ObjectShootAndReload.active = true;
                buttonShoot.gameObject.SetActiveRecursively(true);
                buttonStore.gameObject.SetActiveRecursively(true);
                buttonShoot.isEnabled = false;
                buttonBulletsReload.isEnabled = false;
                buttonStore.isEnabled = false;
                uiBulletCtrl.DisableButtons();
                ShowMiniMap();
                UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.DisableButtons();
                break;
            case UIPlayingTutorialStep.Step_GetBlood:
                // Also clears the touch flags and raises the end flag, which stops any movement in
                // progress as the buttons go off.
                DisableButtons();
                InputPool.IsTouchRockBegin = false;
                InputPool.IsTouchingRock = false;
                InputPool.isTouchRockEnd = true;

                uiWeaponCtrl.gameObject.SetActiveRecursively(true);
                uiWeaponCtrl.Show(this);
                uiWeaponCtrl.DisableButtons();
                ObjectShootAndReload.active = true;
                buttonShoot.gameObject.SetActiveRecursively(true);
                buttonShoot.isEnabled = false;
                buttonBulletsReload.isEnabled = false;
                buttonBulletsReload.isEnabled = true;

                uiBulletCtrl.DisableButtons();
                ShowMiniMap();
                UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.SetMiniMapLisener(this.CommonButtonClicked);
                UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.EnableButtons();
                break;
            case UIPlayingTutorialStep.Step_CallHorse:
                DisableButtons();
                uiWeaponCtrl.gameObject.SetActiveRecursively(true);
                uiWeaponCtrl.Show(this);
                uiWeaponCtrl.DisableButtons();
                ObjectShootAndReload.active = true;
                buttonShoot.gameObject.SetActiveRecursively(true);
                buttonHorse.gameObject.SetActiveRecursively(true);
                buttonHorse.isEnabled = true;
                buttonStore.gameObject.SetActiveRecursively(true);
                ShowMiniMap();
                UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.DisableButtons();
                break;
            case UIPlayingTutorialStep.Step_RidingHorse:
                DisableButtons();
                UI_Manage.GetInstance().uiCommon.EnableButtons();
                UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.DisableButtons();

                uiWeaponCtrl.gameObject.SetActiveRecursively(true);
                uiWeaponCtrl.Show(this);
                uiWeaponCtrl.DisableButtons();
                ObjectShootAndReload.active = true;
                objectButtonsForTutorial.active = true;
                ObjectShootAndReload.active = true;
                buttonShoot.gameObject.SetActiveRecursively(true);
                buttonHorse.gameObject.SetActiveRecursively(true);
                buttonHorse.isEnabled = true;
                buttonHorseSprint.isEnabled = true;
                buttonStore.gameObject.SetActiveRecursively(true);
                break;
            case UIPlayingTutorialStep.Step_WalkingToTown:
                // Hide deactivates the root, and the recursive call then switches off every child
                // as well.
                Hide(null);
                this.gameObject.SetActiveRecursively(false);
                break;
        }

        // Runs after every step, whichever case matched.
        buttonMission.gameObject.SetActiveRecursively(false);
    }
    #endregion

    #region VideoCallBack

    /// <summary>
    /// Reward for a finished ad video: shows the reward dialog with 10, adds 10 gems, saves the new
    /// gem total and refreshes the money display. videoId is never read, so every video pays the
    /// same.
    /// </summary>
    public void VideoCallBack(int videoId)
    {
        Adunion4Unity.Instance.ShowVideoRewardDlg(10);
        GameDataSave.AddGem(10);
        GameDataSave.SaveGem(GameDataSave.Gem);
       
        UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
    }
    #endregion

}
