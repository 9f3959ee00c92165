using UnityEngine;

/// <summary>
/// The places the enemies shoot the player from; there is one when the scene holds one.
/// </summary>
public class ShootPosCtrl : MonoBehaviour
{
	private static ShootPosCtrl instance;
	// Where the body the enemies may shoot at, the player or his horse, stood at the last refresh.
	private Vector3 canShootPos;

	public static ShootPosCtrl GetInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
	}

	public void UpdateCanShootPos(Vector3 pos)
	{
		canShootPos = pos;
	}
}
