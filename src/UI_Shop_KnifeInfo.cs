using UnityEngine;

/// <summary>
/// The weapon tab's panel for a knife: its name, attack and reach.
/// </summary>
public class UI_Shop_KnifeInfo : MonoBehaviour
{
	public UILabel lName;
	public UILabel lAttack;
	public UILabel lRange;

	public void Show(int knifeID)
	{
		gameObject.SetActiveRecursively(true);
		KnifeOriData ori = KnifeLoader.GetKnifeOriData(knifeID);
		lName.text = ori.name;
		lAttack.text = ori.knife_atk.ToString();
		lRange.text = ori.atk_range.ToString();
	}

	public void Hide()
	{
		gameObject.SetActiveRecursively(false);
	}
}
