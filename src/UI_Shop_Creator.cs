using UnityEngine;

public class UI_Shop_Creator : MonoBehaviour, UIBase
{
	public void Show(object param) { throw new System.NotImplementedException(); }
	public void Hide(object param) { throw new System.NotImplementedException(); }
	public void EnableButtons() { throw new System.NotImplementedException(); }
	public void DisableButtons() { throw new System.NotImplementedException(); }
}
