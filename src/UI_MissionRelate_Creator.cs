/*
 * Makes sure one UI_MissionRelate exists under this object and forwards calls to it; each call is
 * guarded against there being none. Init adopts a child named UI_MissionRelate or else
 * instantiates the prefab from Resources, and Show calls Init before it forwards. Hide forwards
 * and then destroys the copy when the creator is set to destroy. Unlike the map's creator, it
 * calls no out-animation callback first.
 */
using UnityEngine;

/// <summary>
/// Loads the mission dialogs' prefab on demand and forwards UIBase calls, and the give-up box's
/// retry and give up, to the single UI_MissionRelate instance.
/// </summary>
public class UI_MissionRelate_Creator : MonoBehaviour, UIBase
{
	public UICreator creator = new UICreator();
	
	private string prefabName = "UI_MissionRelate";
	
	private static object _lock = new object();
	
	public void Init()
	{
		lock(_lock){
			
			// The parent is activated first, so an adopted or newly created child sits under an
			// active parent before Show reaches it.
			gameObject.active = true;
		
			if (MonoInstance<UI_MissionRelate>.instance == null)
			{
				int length = transform.childCount;
				bool isGetChild = false;
				for(int i=0; i<length; ++i){
					if(transform.GetChild(i).name.Equals(prefabName)){
						isGetChild = true;
						MonoInstance<UI_MissionRelate>.instance = transform.GetChild(i).GetComponent<UI_MissionRelate>();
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
		
		MonoInstance<UI_MissionRelate>.instance.Show(param);
	}

	public void Hide(object param)
	{
		if (MonoInstance<UI_MissionRelate>.instance) {
			MonoInstance<UI_MissionRelate>.instance.Hide(param);
		}
		
		if (creator.willDestroy)
		{
			creator.destroyUI();
		}
		
		// The parent is left active even after hiding, so a later Show finds it ready.
		gameObject.active = true;
	}
	
	public void RetryMission()
	{
		if (MonoInstance<UI_MissionRelate>.instance != null) {
			MonoInstance<UI_MissionRelate>.instance.RetryMission();
		}
	}
	
	public void GiveUpMission()
	{
		if (MonoInstance<UI_MissionRelate>.instance != null) {
			MonoInstance<UI_MissionRelate>.instance.GiveUpMission();
		}
	}
	
	public void EnableButtons()
	{
		if (MonoInstance<UI_MissionRelate>.instance != null) {
			MonoInstance<UI_MissionRelate>.instance.EnableButtons();
		}
	}
		
	public void DisableButtons()
	{
		if (MonoInstance<UI_MissionRelate>.instance != null) {
			MonoInstance<UI_MissionRelate>.instance.DisableButtons();
		}
	}
}
