using UnityEngine;

/// <summary>
/// The horse tab's panel: the name of the horse chosen or ridden.
/// </summary>
public class UI_Shop_HorseInfo : MonoBehaviour
{
	public UILabel lName;

	public void Show(int horseID)
	{
		gameObject.SetActiveRecursively(true);
		UpdateState(horseID);
	}

	public void UpdateState(int horseID)
	{
		lName.text = HorseLoader.GetHorseOriDataID(horseID).name;
	}

	public void Hide()
	{
		gameObject.SetActiveRecursively(false);
	}
}
