/*
 * Finds or loads the HUD panel under this object, then passes calls on to the one UI_PlayingUI
 * instance. Init sets that instance by reusing a child whose name matches the prefab name, or else
 * asks the creator to load the prefab from the UIPrefab folder. Show runs Init before forwarding.
 * Hide and every other forwarder act only when an instance already exists, and do nothing
 * otherwise.
 */
using UnityEngine;

/// <summary>
/// Loads the HUD prefab on demand and passes the calls of the rest of the game on to the single
/// UI_PlayingUI instance, when it exists.
/// </summary>
public class UI_PlayingUI_Creator : MonoBehaviour, UIBase
{
	public UICreator creator = new UICreator();

	/// <summary>
	/// This is both the exact, case-sensitive child name searched for and the last part of the
	/// resource path, so a child is only reused if its name matches it exactly.
	/// </summary>
	private string prefabName = "UI_PlayingUI";

	public void Init()
	{
		gameObject.active = true;

		// The search runs only while the instance is unset, so a cached reference is kept as it
		// is.
		if (MonoInstance<UI_PlayingUI>.instance == null)
		{
			int length = transform.childCount;
			bool isGetChild = false;
			// The first child with the prefab's name wins, and it becomes the instance without a
			// second copy being loaded.
			for (int i = 0; i < length; ++i) {
				if (transform.GetChild(i).name.Equals(prefabName)) {
					isGetChild = true;
					MonoInstance<UI_PlayingUI>.instance = transform.GetChild(i).GetComponent<UI_PlayingUI>();
					break;
				}
			}

			// Loading happens only when no child matched; for example, a transform with childCount
			// 0 skips the loop and comes straight here.
			if (!isGetChild) {
				creator.createUI(transform, "UIPrefab/" + prefabName);
			}
		}
	}

	public void Show(object param)
	{
		Init();

		// There is no null check here, so this relies on Init having left an instance behind.
		MonoInstance<UI_PlayingUI>.instance.Show(param);
	}

	public void Hide(object param)
	{
		if (MonoInstance<UI_PlayingUI>.instance) {
			MonoInstance<UI_PlayingUI>.instance.Hide(param);
		}

		// Destruction is left to the creator's flag, so the panel may survive a hide and be reused
		// by the next Init.
		if (creator.willDestroy) {
			creator.destroyUI();
		}

		// Only the panel is hidden; this holder object stays active.
		gameObject.active = true;
	}

	public bool IsShowing()
	{
		// Unity's object truthiness makes this false both when no instance exists and when it was
		// destroyed; otherwise the panel's own active flag decides.
		return MonoInstance<UI_PlayingUI>.instance && MonoInstance<UI_PlayingUI>.instance.gameObject.active;
	}

	public void EnableButtons()
	{
		// Each forwarder from here on drops the call when the HUD has not been created, instead of
		// creating it.
		if (MonoInstance<UI_PlayingUI>.instance != null) {
			MonoInstance<UI_PlayingUI>.instance.EnableButtons();
		}
	}

	public void DisableButtons()
	{
		if (MonoInstance<UI_PlayingUI>.instance != null) {
			MonoInstance<UI_PlayingUI>.instance.DisableButtons();
		}
	}

	public void ShowUICommon()
	{
		if (MonoInstance<UI_PlayingUI>.instance != null) {
			MonoInstance<UI_PlayingUI>.instance.ShowUICommon();
		}
	}

	public void CheckBloodHints()
	{
		if (MonoInstance<UI_PlayingUI>.instance != null) {
			MonoInstance<UI_PlayingUI>.instance.CheckBloodHints();
		}
	}

	public void CheckShootAndReloadButton()
	{
		if (MonoInstance<UI_PlayingUI>.instance != null) {
			MonoInstance<UI_PlayingUI>.instance.CheckShootAndReloadButton();
		}
	}

	public void CheckButtonMissionScale()
	{
		if (MonoInstance<UI_PlayingUI>.instance != null) {
			MonoInstance<UI_PlayingUI>.instance.CheckButtonMissionScale();
		}
	}

	public void ShowHeadshoot()
	{
		if (MonoInstance<UI_PlayingUI>.instance != null) {
			MonoInstance<UI_PlayingUI>.instance.ShowHeadshoot();
		}
	}

	public void ShopWeaponChange(int weaponID, bool isGun)
	{
		if (MonoInstance<UI_PlayingUI>.instance != null) {
			MonoInstance<UI_PlayingUI>.instance.ShopWeaponChange(weaponID, isGun);
		}
	}

	public void UpdateGunBullets(int firstNum, int secondNum)
	{
		if (MonoInstance<UI_PlayingUI>.instance != null) {
			MonoInstance<UI_PlayingUI>.instance.UpdateGunBullets(firstNum, secondNum);
		}
	}

	public void CheckBuyBulletHints(int gunID)
	{
		if (MonoInstance<UI_PlayingUI>.instance != null) {
			MonoInstance<UI_PlayingUI>.instance.CheckBuyBulletHints(gunID);
		}
	}

	public void EnableAimCenterUI(bool active)
	{
		if (MonoInstance<UI_PlayingUI>.instance != null) {
			MonoInstance<UI_PlayingUI>.instance.EnableAimCenterUI(active);
		}
	}

	public void ShowAimFollowTagetUI()
	{
		if (MonoInstance<UI_PlayingUI>.instance != null) {
			// The aim-target calls go one level deeper, to the HUD's uiAimedTarget child.
			MonoInstance<UI_PlayingUI>.instance.uiAimedTarget.Show();
		}
	}

	public void HideAimFollowTagetUI()
	{
		if (MonoInstance<UI_PlayingUI>.instance != null) {
			MonoInstance<UI_PlayingUI>.instance.uiAimedTarget.Hide();
		}
	}

	public void SetAimFollowTarget(Transform target)
	{
		if (MonoInstance<UI_PlayingUI>.instance != null) {
			MonoInstance<UI_PlayingUI>.instance.uiAimedTarget.SetTarget(target);
		}
	}
}
