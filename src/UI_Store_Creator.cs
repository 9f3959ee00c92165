/*
 * Lazily provides the single UI_Store instance and forwards calls to it. Init adopts an existing
 * child named after the prefab, or else creates it from the UIPrefab resource path through
 * UICreator. Show calls Init first, while the other methods do nothing when no instance exists.
 */
using UnityEngine;
using Kernel;

public class UI_Store_Creator : MonoBehaviour,UIBase
{
    //用于UI创建
    public UICreator creator = new UICreator();
    //Prefab名称
    private string prefabName = "UI_Store";
	/// <summary>
	/// Static, so every creator shares one lock and Init's body runs for one caller at a time.
	/// </summary>
	private static object _lock = new object();
	
    public void Init()
    {
		lock(_lock){
		gameObject.active = true;
        //尚未创建UI
        if (MonoInstance<UI_Store>.instance == null)
        {
            //查看子结点中是否已存在
            int childCount = this.transform.childCount;
            bool childExist = false;
            for (int i = 0; i < childCount; i++)
            {
                if (this.transform.GetChild(i).name.Equals(prefabName))
                {
                    childExist = true;
                    MonoInstance<UI_Store>.instance = this.transform.GetChild(i).GetComponent<UI_Store>();
                    break;
                }
            }

            //子结点中不存在时
            if (childExist == false)
            {
                creator.createUI(transform, "UIPrefab/" + prefabName);
            }
        }
		}
    }

    //显示UI
    public void Show(object param)
    {
		Init();
		
        MonoInstance<UI_Store>.instance.Show(param);
    }

    //隐藏UI
    public void Hide(object param)
    {
        if (MonoInstance<UI_Store>.instance != null)
        {
            MonoInstance<UI_Store>.instance.Hide(param);
        }
        // In destroy mode the window is deactivated immediately instead of after the hide
        // animation, and then the UI is destroyed.
        if (creator.willDestroy)
        {
            if (MonoInstance<UI_Store>.instance != null)
            {
                MonoInstance<UI_Store>.instance.AnimationOutFinished();
            }
            creator.destroyUI();
        }
        gameObject.active = true;
    }

    //开启监听按键功能
    public void EnableButtons()
    {
        if (MonoInstance<UI_Store>.instance != null)
        {
            MonoInstance<UI_Store>.instance.EnableButtons();
        }
    }

    //关闭监听按键功能
    public void DisableButtons()
    {
        if (MonoInstance<UI_Store>.instance != null)
        {
            MonoInstance<UI_Store>.instance.DisableButtons();
        }
    }
}
