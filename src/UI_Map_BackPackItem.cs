using UnityEngine;

/// <summary>
/// One row of the backpack: a goods type's sprite and its saved count. Healing rows also have a
/// use button.
/// </summary>
public class UI_Map_BackPackItem : MonoBehaviour
{
	public UISprite spriteIcon;
	public UILabel labelNum;
	public GameObject objectButtonUse;
	
	private UI_Map_BackPackCtrl parent;
	private DropGoodsType goodsType;
	
	void Start()
	{
		UIEventListener.Get(objectButtonUse).onClick = ButtonOnClicked;
	}
	
	public void Show(UI_Map_BackPackCtrl parent, DropGoodsType type)
	{
		this.parent = parent;
		goodsType = type;
		
		spriteIcon.spriteName = MyString.GetDropItemUIName(type);
		labelNum.text = GameDataSave.GetGoodsNum(type).ToString();
		objectButtonUse.SetActiveRecursively(type == DropGoodsType.BloodVial || type == DropGoodsType.BigBloodVial);
	}
	
	/// <summary>
	/// Uses one potion as the playing screen does: blood rises by its value, capped at max_blood.
	/// With none left nothing happens.
	/// </summary>
	private void ButtonOnClicked(GameObject button)
	{
		int num = GameDataSave.GetGoodsNum(goodsType);
		if(num <= 0)
			return;
		
		bool isBigBlood = goodsType == DropGoodsType.BigBloodVial;
		MyPlayerRealtimeData myPlayerData = MyPlayerLoader.GetMyPlayerRealtimeData();
		myPlayerData.current_blood = Mathf.Min(myPlayerData.max_blood, BloodLoader.GetBloodOriData(isBigBlood).recover_blood + myPlayerData.current_blood);
		GameDataSave.SetGoodsNum(goodsType, num - 1);
		AudioController.GetInstance().PlaySound(isBigBlood ? AudioName.ui_use_blood2 : AudioName.ui_use_blood1, 1);
		if(MissionCtrl.GetInstance() != null)
		{
			MissionCtrl.GetInstance().m_dMissionSpecialData.SetUsedBlood(true);
		}
		
		UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateBlood();
		UI_Manage.GetInstance().uiPlayingUICreator.CheckBloodHints();
		parent.UpdateState();
	}
}
