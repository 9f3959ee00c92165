using UnityEngine;

/// <summary>
/// The goods the player just picked up, with their number; they go after a moment.
/// </summary>
public class UI_PlayingUI_DropList : MonoBehaviour
{
	public UISprite spriteItem;
	public UILabel labelNum;
	public float showTime = 1.5f;

	private float hideTime;

	public void GenerateDropItem(DropGoodsType type, int num)
	{
		gameObject.SetActiveRecursively(true);
		spriteItem.spriteName = MyString.GetDropItemUIName(type);
		labelNum.text = "x" + num;
		hideTime = Time.time + showTime;
	}

	void Update()
	{
		if (Time.time >= hideTime) {
			gameObject.SetActiveRecursively(false);
		}
	}
}
