using System;
using System.Collections.Generic;
using UnityEngine;

public class CameraCtrl : MonoBehaviour
{
	public Transform LookTarget;
	public Camera MainCamera;
	public Vector3 GetPosition() { throw new System.NotImplementedException(); }
	public bool IsDragingCamera() { throw new System.NotImplementedException(); }
	public void SetTarget(CameraTBOrbitPos pos, float time) { throw new System.NotImplementedException(); }
}
