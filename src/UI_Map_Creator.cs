/*
 * Makes sure one UI_Map exists under this object and forwards calls to it. Init adopts a child
 * already named UI_Map and instantiates the prefab from Resources only when there is none; Show
 * calls Init and then the map's Show. When the creator is set to destroy, Hide calls the map's
 * AnimationOutFinished directly, without waiting for the animation, and then destroys the copy.
 */
using UnityEngine;

/// <summary>
/// Loads the map prefab on demand and forwards UIBase calls to the single UI_Map instance.
/// </summary>
public class UI_Map_Creator : MonoBehaviour, UIBase
{
	public UICreator creator = new UICreator();
	
	private string prefabName = "UI_Map";
	
	private static object _lock = new object();
	
	public void Init()
	{
		lock(_lock){
			
			gameObject.active = true;
		
			if (MonoInstance<UI_Map>.instance == null)
			{
				int length = transform.childCount;
				bool isGetChild = false;
				for(int i=0; i<length; ++i){
					// The name must match exactly. createUI names its copy with the text after the
					// last '/', so "UIPrefab/UI_Map" gives "UI_Map", and a later Init finds that
					// copy.
					if(transform.GetChild(i).name.Equals(prefabName)){
						isGetChild = true;
						MonoInstance<UI_Map>.instance = transform.GetChild(i).GetComponent<UI_Map>();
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
		
		MonoInstance<UI_Map>.instance.Show(param);
	}

	public void Hide(object param)
	{
		if (MonoInstance<UI_Map>.instance) {
			MonoInstance<UI_Map>.instance.Hide(param);
		}
		
		if (creator.willDestroy)
		{
			if (MonoInstance<UI_Map>.instance)
			{
				MonoInstance<UI_Map>.instance.AnimationOutFinished();
			}
			
			creator.destroyUI();
		}
		
		gameObject.active = true;
	}
	
	public void EnableButtons()
	{
		if (MonoInstance<UI_Map>.instance != null) {
			MonoInstance<UI_Map>.instance.EnableButtons();
		}
	}
		
	public void DisableButtons()
	{
		if (MonoInstance<UI_Map>.instance != null) {
			MonoInstance<UI_Map>.instance.DisableButtons();
		}
	}
}
