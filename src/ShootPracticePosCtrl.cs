using UnityEngine;

public class ShootPracticePosCtrl
{
	public static ShootPracticePosCtrl GetInstance() { throw new System.NotImplementedException(); }
	public Transform GetSpTransform() { throw new System.NotImplementedException(); }
}
