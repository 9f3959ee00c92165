using UnityEngine;

/// <summary>
/// Hands over the drop UI_Shop_BoxOpen drew for a chest. OK gives it and ends the wait; the back key
/// closes the popup and leaves the chest waiting on its row, to be opened again later. A weapon or
/// clothes already owned stays owned and gives nothing more.
/// </summary>
public class UI_Shop_BoxInfo_Get : MonoBehaviour
{
	public UI_Shop uiShop;
	public UI_AnimationCtrl uiAnimationCtrl;
	public UIButton buttonOk;

	public UISprite sItem;
	public UILabel lName;
	public UILabel lNum;

	private int boxID;
	private BoxDropType dropType;
	private int dropID;
	private int dropNum;

	void Start()
	{
		UIEventListener.Get(buttonOk.gameObject).onClick = ButtonOnClicked;
	}

	public void Show(int boxID)
	{
		this.boxID = boxID;
		gameObject.SetActiveRecursively(true);

		BoxType boxType = BoxLoader.GetBoxOriData(boxID).boxType;
		int drop = BoxRealtimeData.GetLaterDrop(boxType);
		BoxDropOriData row = BoxDropLoader.GetBoxDropOriData((int)boxType * 4 + drop / 4);
		switch (drop % 4) {
		case 0:
			dropType = row.boxDropType1; dropID = row.item1_id; dropNum = row.item1_num;
			break;
		case 1:
			dropType = row.boxDropType2; dropID = row.item2_id; dropNum = row.item2_num;
			break;
		case 2:
			dropType = row.boxDropType3; dropID = row.item3_id; dropNum = row.item3_num;
			break;
		default:
			dropType = row.boxDropType4; dropID = row.item4_id; dropNum = row.item4_num;
			break;
		}

		sItem.spriteName = MyString.GetDailyBounsName(dropType, dropID);
		sItem.MakePixelPerfect();
		lNum.text = MyString.GetDailyBounsNum(dropType, dropID, dropNum);
		switch (dropType) {
		case BoxDropType.Goods:
			lName.text = GoodsLoader.GetGoodsOriData(dropID).name;
			break;
		case BoxDropType.Guns:
			lName.text = GunLoader.GetGunOriData(dropID).name;
			break;
		case BoxDropType.Knifes:
			lName.text = KnifeLoader.GetKnifeOriData(dropID).name;
			break;
		case BoxDropType.Clothes:
			lName.text = ClothesLoader.GetClothesOriDataID(dropID).name;
			break;
		}

		UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
		uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, AnimationOutFinished);
	}

	/// <summary>
	/// Closes the popup; the chest rows then show whether their chest still waits.
	/// </summary>
	public void Hide(bool enforce)
	{
		uiShop.uiEquipmentList.UpdateItemState();
		if (enforce)
			AnimationOutFinished();
		else
			uiAnimationCtrl.Hide(false);
		UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
	}

	public void AnimationOutFinished()
	{
		gameObject.SetActiveRecursively(false);
	}

	public void KeyEscapeClicked()
	{
		Hide(false);
	}

	void ButtonOnClicked(GameObject button)
	{
		if (button == buttonOk.gameObject) {
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1.0f);
			switch (dropType) {
			case BoxDropType.Goods:
				MissionCtrl.AddPlayerGoods(GoodsLoader.GetGoodsOriData(dropID).dropGoodsType, dropNum);
				break;
			case BoxDropType.Guns:
				GunLoader.GetGunRealtimeData(dropID).own = true;
				break;
			case BoxDropType.Knifes:
				KnifeLoader.GetKnifeRealtimeData(dropID).own = true;
				break;
			case BoxDropType.Clothes:
				ClothesLoader.GetClothesRealtimeData(dropID).own = true;
				break;
			}
			BoxRealtimeData.SetLater(BoxLoader.GetBoxOriData(boxID).boxType, false);
			uiShop.uiBoxInfo.UpdateState(boxID);
			Hide(false);
		}
	}
}
