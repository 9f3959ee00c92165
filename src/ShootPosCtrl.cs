using UnityEngine;

/// <summary>
/// The places the enemies shoot the player from; there is one when the scene holds one.
/// </summary>
public class ShootPosCtrl : MonoBehaviour
{
	private static ShootPosCtrl instance;

	public static ShootPosCtrl GetInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
	}

	public void UpdateCanShootPos(Vector3 pos) { throw new System.NotImplementedException(); }
}
