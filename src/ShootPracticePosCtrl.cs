using UnityEngine;

/// <summary>
/// The scene's shoot-practice spot: where the player stands, facing the targets, to practise.
/// </summary>
public class ShootPracticePosCtrl : MonoBehaviour
{
	private static ShootPracticePosCtrl instance;

	public static ShootPracticePosCtrl GetInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
	}

	public Transform GetSpTransform()
	{
		return transform;
	}
}
