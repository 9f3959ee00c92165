/*
 * Animal kinds passed to AnimationCtrl.InitAnmation; Horse1 is the only one.
 */
using UnityEngine;

public enum AnimalType
{
	Horse1,
}
