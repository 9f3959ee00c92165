using UnityEngine;

public class QuickDrawPosCtrl
{
	public Transform PlayerStartPos;
	public static QuickDrawPosCtrl GetInstance() { throw new System.NotImplementedException(); }
}
