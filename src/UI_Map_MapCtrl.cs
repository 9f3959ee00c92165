using UnityEngine;

/// <summary>
/// The big map of the map screen, with hints where the animals for skins are. The hints close at
/// the first touch of the map or of a backpack tab.
/// </summary>
public class UI_Map_MapCtrl : MonoBehaviour
{
	public UI_Map uiMap;
	public UIButton buttonMap;
	public UISprite spriteAnimalSkinHints;
	
	void Start()
	{
		UIEventListener.Get(buttonMap.gameObject).onPress = MapOnPressed;
	}
	
	/// <summary>
	/// Shows the map with its skin hints.
	/// </summary>
	public void Show()
	{
		gameObject.SetActiveRecursively(true);
	}
	
	public void Hide()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	public void EnableButtons()
	{
		buttonMap.isEnabled = true;
	}
	
	public void DisableButtons()
	{
		buttonMap.isEnabled = false;
	}
	
	public void HideAnimalSkinHints()
	{
		spriteAnimalSkinHints.gameObject.SetActiveRecursively(false);
	}
	
	private void MapOnPressed(GameObject map, bool isPressed)
	{
		if(isPressed)
			uiMap.IsTouchingMap();
	}
}
