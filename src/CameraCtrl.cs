using UnityEngine;

/// <summary>
/// The camera behind the player (on the horse when riding), at the distance of its orbit position.
/// Dragging the camera-rotate area of the HUD turns and tilts it; auto-aim's camera target turns it
/// toward that target.
/// </summary>
public class CameraCtrl : MonoBehaviour
{
	public Transform LookTarget;
	public Camera MainCamera;
	// Degrees a dragged pixel turns the camera.
	public float rotateSpeed = 0.2f;
	// How high above the player's feet the camera looks from.
	public float lookHeight = 1.2f;

	private CameraTBOrbitPos orbitPos = CameraTBOrbitPos.RunWithoutHorse;
	private float yaw = 0f;
	private float pitch = 0f;
	private bool pressing = false;
	private float lastDragTime = -1f;

	void Start()
	{
		UIEventListener listener = UIEventListener.Get(UI_Manage.GetInstance().uiCommon.objectCameraRotate);
		listener.onPress = OnCameraPress;
		listener.onDrag = OnCameraDrag;
	}

	void OnCameraPress(GameObject go, bool press)
	{
		pressing = press;
	}

	void OnCameraDrag(GameObject go, Vector2 delta)
	{
		lastDragTime = Time.time;
		yaw += delta.x * rotateSpeed;
		pitch = Mathf.Clamp(pitch - delta.y * rotateSpeed, -30f, 30f);
	}

	void LateUpdate()
	{
		MyCtrlPlayer ctrl = GameCtrl.GetInstance().m_pCtrlPlayer;
		LookTarget.position = ctrl.GetPosition() + Vector3.up * lookHeight;
		if(ctrl.AimTargetForCamera != null)
		{
			Vector3 dir = ctrl.AimTargetForCamera.position - LookTarget.position;
			yaw = Quaternion.LookRotation(dir).eulerAngles.y;
		}
		transform.rotation = Quaternion.Euler(pitch, yaw, 0f);
		transform.position = LookTarget.position - transform.forward * GetDistance();
	}

	float GetDistance()
	{
		switch(orbitPos)
		{
			case CameraTBOrbitPos.RunWithHorse:
				return 5f;
			case CameraTBOrbitPos.RunWithHorse2Off:
			case CameraTBOrbitPos.RunWithoutHorse2On:
				return 4f;
		}
		return 3f;
	}

	public Vector3 GetPosition()
	{
		return transform.position;
	}

	public bool IsDragingCamera()
	{
		return pressing || Time.time - lastDragTime < 0.1f;
	}

	/// <summary>
	/// Moves the camera to the orbit position; time is how long the move would take, which a camera
	/// that only places itself does not need.
	/// </summary>
	public void SetTarget(CameraTBOrbitPos pos, float time)
	{
		Debug.Log("[camera] " + pos);
		orbitPos = pos;
	}
}
