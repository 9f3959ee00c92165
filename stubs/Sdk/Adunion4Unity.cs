// Stand-in for the Adunion4Unity ads SDK: prints each call; the video icons it is told to show are
// objects in the scene, and tapping one plays a video, which is always ready, and rewards it.
using UnityEngine;

public class Adunion4Unity
{
	private static Adunion4Unity instance = new Adunion4Unity();
	public static Adunion4Unity Instance { get { return instance; } }

	public static bool needVideoIcon;
	public static bool needVideoIcon2;

	private GameObject videoIcon;
	private GameObject videoIcon2;

	public void ShowVideoIcon()
	{
		Debug.Log("[ads] show video icon");
		videoIcon = ShowIcon(videoIcon, "VideoIcon");
	}

	public void ShowVideoIcon2()
	{
		Debug.Log("[ads] show video icon 2");
		videoIcon2 = ShowIcon(videoIcon2, "VideoIcon2");
	}

	public void HiddenVideoIcon()
	{
		Debug.Log("[ads] hide video icons");
		if (videoIcon) {
			videoIcon.SetActive(false);
		}
		if (videoIcon2) {
			videoIcon2.SetActive(false);
		}
	}

	public void ShowVideoRewardDlg(int num)
	{
		Debug.Log("[ads] video reward dialog: " + num);
	}

	private GameObject ShowIcon(GameObject icon, string name)
	{
		if (!icon) {
			icon = new GameObject(name);
			UIEventListener.Get(icon).onClick = delegate { AdVedioCallBack.Instance.PlayVideo(); };
		}
		icon.SetActive(true);
		return icon;
	}
}
