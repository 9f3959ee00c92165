using UnityEngine;

/// <summary>
/// The scene's quick-draw ground; PlayerStartPos is where the player stands for the duel.
/// </summary>
public class QuickDrawPosCtrl : MonoBehaviour
{
	public Transform PlayerStartPos;
	private static QuickDrawPosCtrl instance;

	public static QuickDrawPosCtrl GetInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
	}
}
