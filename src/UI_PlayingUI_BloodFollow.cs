/*
 * Draws a health bar half a unit above a target and turns it with the camera every frame. It stays
 * hidden at full health. Any other value shows it for five seconds through the time regulator,
 * after which Update hides it again.
 */
using UnityEngine;

public class UI_PlayingUI_BloodFollow : MonoBehaviour {
	[HideInInspector]
	public Transform target = null;
	Transform MainCamera = null;
	
	public GameObject objectBlood;
	public UILabel bloodLabel;
	public UISprite bloodSprite;
	
	int currentBlood = 100;
	
	private FlexibleTimeRegulator m_tTimeRegulator = new FlexibleTimeRegulator();
	
	public void Show()
	{
		gameObject.SetActiveRecursively(true);
	}
	
	public void Hide()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	public void SetTarget(Transform _target, Transform camera)
	{
		target = _target;
		MainCamera = camera;
		
		if (target != null) {
			UpdateTargetPos();
		}
	}
	
	public void SetCurrentBlood(int blood, int maxBlood)
	{
		// Only a value different from max restarts the five-second display. A full-health update
		// just refreshes the label and fill. The fill is the plain ratio, so 30 of 120 gives 0.25.
		if(blood != maxBlood)
		{
			m_tTimeRegulator.ResetPeriodTime(5f);
			gameObject.SetActiveRecursively(true);
		}
		currentBlood = blood;
		bloodLabel.text = currentBlood.ToString();
		bloodSprite.fillAmount = (float)blood / maxBlood;
	}
	
	void UpdateTargetPos()
	{
		objectBlood.transform.position = new Vector3(target.position.x, target.position.y + 0.5f, target.position.z);

        // The rotation faces along the line from the camera to the bar, so the bar's front
        // points away from the camera.
        Vector3 direction = objectBlood.transform.position - MainCamera.position;
        objectBlood.transform.rotation = Quaternion.LookRotation(direction);
	}
	
	// Update is called once per frame
	void Update () {
		if(m_tTimeRegulator.IsTimeEnd())
		{
			gameObject.SetActiveRecursively(false);
		}
		
		if (target != null) {
			UpdateTargetPos();
		}
	}
}
