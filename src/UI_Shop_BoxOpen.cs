using UnityEngine;

/// <summary>
/// A bought chest opening: it draws the drop, one of the four items the box offers now, the rarity
/// by the rates of the box's drop rows, and keeps the chest as waiting with that drop, so leaving
/// before it is taken keeps it on its row. After one second of real time UI_Shop_BoxInfo_Get hands
/// the drop over.
/// </summary>
public class UI_Shop_BoxOpen : MonoBehaviour
{
	public UI_Shop uiShop;

	private int boxID;
	private bool isOpening = false;
	private FlexibleRealTimeRegulator m_tTimeRegulator = new FlexibleRealTimeRegulator();

	public void Show(int boxID)
	{
		this.boxID = boxID;
		gameObject.SetActiveRecursively(true);

		BoxType boxType = BoxLoader.GetBoxOriData(boxID).boxType;
		int total = 0;
		for (int tier = 0; tier < 4; tier++) {
			total += BoxDropLoader.GetBoxDropOriData((int)boxType * 4 + tier).rate;
		}
		int roll = Random.Range(0, total);
		int dropTier = 3;
		for (int tier = 0; tier < 4; tier++) {
			roll -= BoxDropLoader.GetBoxDropOriData((int)boxType * 4 + tier).rate;
			if (roll < 0) {
				dropTier = tier;
				break;
			}
		}
		BoxRealtimeData.SetLaterDrop(boxType, dropTier * 4 + BoxRealtimeData.Index(boxType, dropTier));
		BoxRealtimeData.SetLater(boxType, true);

		m_tTimeRegulator.ResetPeriodTime(1f);
		isOpening = true;
	}

	void Update()
	{
		if (isOpening && m_tTimeRegulator.IsTimeEnd()) {
			Hide();
			uiShop.uiBoxGet.Show(boxID);
		}
	}

	public void Hide()
	{
		isOpening = false;
		gameObject.SetActiveRecursively(false);
	}
}
