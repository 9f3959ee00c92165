/*
 * Finds or loads the VIP window under this object and shows the one UI_VipWindow instance, reusing
 * a child named like the prefab before loading it.
 */
using UnityEngine;

/// <summary>
/// Loads the VIP window's prefab on demand and shows the single UI_VipWindow instance.
/// </summary>
public class UI_VipWindow_Creator : MonoBehaviour
{
	public UICreator creator = new UICreator();
	
	private string prefabName = "UI_VipWindow";
	
	private static object _lock = new object();
	
	public void Init()
	{
		lock(_lock){
			
			gameObject.active = true;
		
			if (MonoInstance<UI_VipWindow>.instance == null)
			{
				int length = transform.childCount;
				bool isGetChild = false;
				for(int i=0; i<length; ++i){
					if(transform.GetChild(i).name.Equals(prefabName)){
						isGetChild = true;
						MonoInstance<UI_VipWindow>.instance = transform.GetChild(i).GetComponent<UI_VipWindow>();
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
		
		// The param passed to Show is not forwarded; the window refreshes its own state when
		// shown.
		MonoInstance<UI_VipWindow>.instance.Show();
	}
}
