using UnityEngine;

/// <summary>
/// Loads the shop prefab on demand and forwards UIBase calls to the single UI_Shop instance. UI_Shop
/// has no Hide of its own, so its hide is done here.
/// </summary>
public class UI_Shop_Creator : MonoBehaviour, UIBase
{
	public UICreator creator = new UICreator();
	
	private string prefabName = "UI_Shop";
	
	private static object _lock = new object();
	
	public void Init()
	{
		lock(_lock){
			
			gameObject.active = true;
		
			// An existing child named like the prefab is reused. The prefab is loaded only when no
			// such child exists.
			if (MonoInstance<UI_Shop>.instance == null)
			{
				int length = transform.childCount;
				bool isGetChild = false;
				for(int i=0; i<length; ++i){
					if(transform.GetChild(i).name.Equals(prefabName)){
						isGetChild = true;
						MonoInstance<UI_Shop>.instance = transform.GetChild(i).GetComponent<UI_Shop>();
						break;
					}
				}
				
				if(!isGetChild){
					creator.createUI(transform, "UIPrefab/" + prefabName);
				}
				
			}
		}
	}
	
	public void Show(object param)
	{
		Init();
		
		MonoInstance<UI_Shop>.instance.Show(param);
	}

	/// <summary>
	/// Undoes the shop's Show: buttons off, the time scale it paused given back, its coin, gem and
	/// back buttons hidden, then the out-animation, whose end clears the preview. It runs at once,
	/// since the shop shows its caller again right after.
	/// </summary>
	public void Hide(object param)
	{
		UI_Shop shop = MonoInstance<UI_Shop>.instance;
		if (shop) {
			shop.DisableButtons();
			GameCtrl.RecoverTimeScale();
			UI_Manage.GetInstance().uiCommon.Hide(UICommonType.Coin_Gem);
			UI_Manage.GetInstance().uiCommon.Hide(UICommonType.Back);
			shop.uiAnimationCtrl.Hide();
		}
		
		// With willDestroy set, the out-animation is skipped. The window is deactivated at once
		// and the UI destroyed.
		if (creator.willDestroy)
		{
			if (shop)
			{
				shop.AnimationOutFinished();
			}
			
			creator.destroyUI();
		}
		
		gameObject.active = true;
	}
	
	public void EnableButtons()
	{
		if (MonoInstance<UI_Shop>.instance != null) {
			MonoInstance<UI_Shop>.instance.EnableButtons();
		}
	}
		
	public void DisableButtons()
	{
		if (MonoInstance<UI_Shop>.instance != null) {
			MonoInstance<UI_Shop>.instance.DisableButtons();
		}
	}
}
