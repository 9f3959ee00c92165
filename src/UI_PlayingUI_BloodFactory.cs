/*
 * Pools enemy health bars. Each bar is tied to a target Transform; active bars sit in one list,
 * and released bars are deactivated and kept in another list for reuse instead of being destroyed.
 * Targets are matched by reference.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_PlayingUI_BloodFactory : MonoBehaviour {
	public UI_PlayingUI_BloodFollow BloodPrefab;
	List<UI_PlayingUI_BloodFollow> bloodList = new List<UI_PlayingUI_BloodFollow>(); 
	List<UI_PlayingUI_BloodFollow> UnusedList = new List<UI_PlayingUI_BloodFollow>(); 
	
	public void GenerateEnemyBlood(Transform target)
	{
		gameObject.active = true;
		UI_PlayingUI_BloodFollow bloodBar;
		// Reuses the most recently released bar when one exists. A bar starts hidden and appears
		// once its health is set to something other than full.
		if(UnusedList.Count > 0)
		{
			bloodBar = UnusedList[UnusedList.Count - 1];
			UnusedList.RemoveAt(UnusedList.Count - 1);
		}
		else
		{
			bloodBar = UnityEngine.Object.Instantiate(BloodPrefab) as UI_PlayingUI_BloodFollow;
		}
		bloodBar.gameObject.SetActiveRecursively(false);
		bloodBar.transform.parent = this.transform;
		bloodBar.transform.localPosition = Vector3.zero;
		bloodBar.transform.localRotation = Quaternion.identity;
		bloodBar.transform.localScale = Vector3.one;
		bloodBar.SetTarget(target, GameCtrl.GetInstance().cameraCtrl.transform);
		bloodList.Add(bloodBar);
	}
	
	public void DestroyBloodPrefab(Transform target)
	{
		int index = -1;
		// There is no break, so if one target has several bars, the last match is the one
		// released.
		for(int i = 0; i < bloodList.Count; i++)
		{
			if(bloodList[i].target == target)
			{
				index = i;
			}
		}
		if(index < 0)
		{
			return;
		}
		
		bloodList[index].gameObject.SetActiveRecursively(false);
		UnusedList.Add(bloodList[index]);
		bloodList.RemoveAt(index);
	}
	
	public void DestroyAllBlood()
	{
		while(bloodList.Count > 0)
		{	
			bloodList[0].gameObject.SetActiveRecursively(false);
			UnusedList.Add(bloodList[0]);
			bloodList.RemoveAt(0);
		}
	}

	
	public void SetCurrentBlood(Transform target, int blood, int maxBlood)
	{

		for(int i = 0; i < bloodList.Count; i++)
		{
			// Every bar for the target is updated here, while SetCurrentBloodEnable stops at the
			// first match.
			if(bloodList[i].target == target)
			{
				bloodList[i].SetCurrentBlood(blood, maxBlood);
			}
		}
	}
	
	public void SetCurrentBloodEnable(Transform target, bool active)
	{
		for(int i = 0; i < bloodList.Count; i++)
		{
			if(bloodList[i].target == target)
			{
				bloodList[i].gameObject.SetActiveRecursively(active);
				break;
			}
		}
	}
}
