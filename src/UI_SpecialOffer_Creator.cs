/*
 * Lazily provides the single UI_SpecialOffer instance and forwards calls to it. Init first adopts
 * an existing child named after the prefab; otherwise it creates the prefab from the UIPrefab
 * resource path through UICreator. Show calls Init before showing, while the other methods do
 * nothing when no instance exists.
 */
using UnityEngine;
using Kernel;

public class UI_SpecialOffer_Creator : MonoBehaviour,UIBase
{
    //用于UI创建
    public UICreator creator = new UICreator();
    //Prefab名称
    private string prefabName = "UI_SpecialOffer";
	/// <summary>
	/// Static, so all creators share one lock and only one caller runs the body of Init at a time.
	/// </summary>
	private static object _lock = new object();
    public void Init()
    {
		lock(_lock){
		gameObject.active = true;
        //尚未创建UI
        if (MonoInstance<UI_SpecialOffer>.instance == null)
        {
            //查看子结点中是否已存在
            int childCount = this.transform.childCount;
            bool childExist = false;
            for (int i = 0; i < childCount; i++)
            {
                if (this.transform.GetChild(i).name.Equals(prefabName))
                {
                    childExist = true;
                    MonoInstance<UI_SpecialOffer>.instance = this.transform.GetChild(i).GetComponent<UI_SpecialOffer>();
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
    public void Show(object param)
    {
        Init();

        MonoInstance<UI_SpecialOffer>.instance.Show(param);
    }

    public void Hide(object param)
    {
        if (MonoInstance<UI_SpecialOffer>.instance != null)
        {
            MonoInstance<UI_SpecialOffer>.instance.Hide(param);
        }
        // When the creator is set to destroy its UI, the window is deactivated at once rather than
        // after the hide animation, and then destroyed.
        if (creator.willDestroy)
        {
            if (MonoInstance<UI_SpecialOffer>.instance != null)
            {
                MonoInstance<UI_SpecialOffer>.instance.AnimationOutFinished();
            }
            creator.destroyUI();
        }
        // Leaves the creator object itself active after every hide.
        gameObject.active = true;
    }


    public void EnableButtons()
    {
        if (MonoInstance<UI_SpecialOffer>.instance != null)
        {
            MonoInstance<UI_SpecialOffer>.instance.EnableButtons();
        }
    }

    public void DisableButtons()
    {
        if (MonoInstance<UI_SpecialOffer>.instance != null)
        {
            MonoInstance<UI_SpecialOffer>.instance.DisableButtons();
        }
    }

    public void UpdateState()
    {
        if (MonoInstance<UI_SpecialOffer>.instance != null)
        {
            MonoInstance<UI_SpecialOffer>.instance.UpdateState();
        }
    }
}
