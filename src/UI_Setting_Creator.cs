/*
 * Finds or builds the settings window on demand and forwards calls to it. Init activates this
 * holder and, when no instance is registered, adopts a child named like the prefab or else has the
 * creator load "UIPrefab/UI_Setting". Show always runs Init first. When the creator is marked to
 * destroy, Hide runs the window's out-finish step at once and then destroys the UI.
 */
using UnityEngine;

public class UI_Setting_Creator : MonoBehaviour, UIBase
{
	public UICreator creator = new UICreator();
	
	private string prefabName = "UI_Setting";
	
	/// <summary>
	/// Static, so one lock is shared by every instance of this class.
	/// </summary>
	private static object _lock = new object();
	
	public void Init()
	{
		lock(_lock){
			
			gameObject.active = true;
		
			if (MonoInstance<UI_Setting>.instance == null)
			{
				int length = transform.childCount;
				bool isGetChild = false;
				for(int i=0; i<length; ++i){
					if(transform.GetChild(i).name.Equals(prefabName)){
						isGetChild = true;
						MonoInstance<UI_Setting>.instance = transform.GetChild(i).GetComponent<UI_Setting>();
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
		
		MonoInstance<UI_Setting>.instance.Show(param);
	}

	public void Hide(object param)
	{
		if (MonoInstance<UI_Setting>.instance) {
			MonoInstance<UI_Setting>.instance.Hide(param);
		}
		
		if (creator.willDestroy)
		{
			if (MonoInstance<UI_Setting>.instance)
			{
				MonoInstance<UI_Setting>.instance.AnimationOutFinished();
			}
			
			creator.destroyUI();
		}
		
		gameObject.active = true;
	}
	
	public void EnableButtons()
	{
		if (MonoInstance<UI_Setting>.instance != null) {
			MonoInstance<UI_Setting>.instance.EnableButtons();
		}
	}
		
	public void DisableButtons()
	{
		if (MonoInstance<UI_Setting>.instance != null) {
			MonoInstance<UI_Setting>.instance.DisableButtons();
		}
	}
}
