using UnityEngine;

/// <summary>
/// Fits a layout made for a 960 x 640 screen to the screen's shape: on a narrower screen it is
/// scaled down so that it still fits across.
/// </summary>
public class ScreenAdaptorRoot : MonoBehaviour
{
	public float designWidth = 960f;
	public float designHeight = 640f;

	public void Adjust()
	{
		float scale = Mathf.Min(1f, ((float)Screen.width / Screen.height) / (designWidth / designHeight));
		transform.localScale = new Vector3(scale, scale, 1f);
	}
}
