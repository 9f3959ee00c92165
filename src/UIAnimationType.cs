/*
 * The kinds of window animation that UI_AnimationCtrl.Show accepts: Alpha or Alpha_Scale.
 */
using UnityEngine;

public enum UIAnimationType
{
	Alpha,
	Alpha_Scale,
}
