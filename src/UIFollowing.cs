using System;
using System.Collections.Generic;
using UnityEngine;

public class UIFollowing : MonoBehaviour
{
	public ColliderParam colliderParam;
	public UISprite spriteButton;
	public void SetTarget(ColliderParam param, Camera uiCamera, Camera mainCamera) { throw new System.NotImplementedException(); }
	public void SetUIFollowActive(bool enable) { throw new System.NotImplementedException(); }
}
