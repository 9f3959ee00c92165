/*
 * Finds or builds the seven-day reward window on demand and forwards calls to it. Init activates
 * this holder and, when no instance is registered, adopts a child named "UI_SevenDaily" or else
 * has the creator load it from "UIPrefab/UI_SevenDaily". When the creator is marked to destroy,
 * Hide runs the window's out-finish step at once, which can also request the rate window, and then
 * destroys the UI.
 */
using UnityEngine;

public class UI_SevenDaily_Creator : MonoBehaviour, UIBase
{
	public UICreator creator = new UICreator();
	
	private string prefabName = "UI_SevenDaily";
	
	/// <summary>
	/// Static, so one lock is shared by every instance of this class.
	/// </summary>
	private static object _lock = new object();
	
	public void Init()
	{
		lock(_lock){
			
			gameObject.active = true;
		
			if (MonoInstance<UI_SevenDaily>.instance == null)
			{
				int length = transform.childCount;
				bool isGetChild = false;
				for(int i=0; i<length; ++i){
					if(transform.GetChild(i).name.Equals(prefabName)){
						isGetChild = true;
						MonoInstance<UI_SevenDaily>.instance = transform.GetChild(i).GetComponent<UI_SevenDaily>();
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
		
		MonoInstance<UI_SevenDaily>.instance.Show(param);
	}

	public void Hide(object param)
	{
		if (MonoInstance<UI_SevenDaily>.instance) {
			MonoInstance<UI_SevenDaily>.instance.Hide(param);
		}
		
		if (creator.willDestroy)
		{
			if (MonoInstance<UI_SevenDaily>.instance)
			{
				MonoInstance<UI_SevenDaily>.instance.AnimationOutFinished();
			}
			
			creator.destroyUI();
		}
		
		gameObject.active = true;
	}
	
	public void EnableButtons()
	{
		if (MonoInstance<UI_SevenDaily>.instance != null) {
			MonoInstance<UI_SevenDaily>.instance.EnableButtons();
		}
	}
		
	public void DisableButtons()
	{
		if (MonoInstance<UI_SevenDaily>.instance != null) {
			MonoInstance<UI_SevenDaily>.instance.DisableButtons();
		}
	}
}
