/*
 * Sounds AudioController plays: music_main and env play as looping music, the rest as one-shot
 * effects.
 */
using UnityEngine;

public enum AudioName
{
	env,
	horse_down,
	horse_pat,
	horse_stop,
	horse_up,
	lose,
	music_main,
	player_hit,
	player_knife_swing,
	shoot_pistol,
	shoot_rifle,
	shoot_shotgun,
	ui_button_close,
	ui_button_normal,
	ui_button_paper,
	ui_chestopen,
	ui_upgrade,
	ui_use_blood1,
	ui_use_blood2,
}
