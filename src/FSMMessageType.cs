/*
 * Message kinds sent to entities' state machines, named after a player click or a game event.
 */
using UnityEngine;

public enum FSMMessageType
{
	ClickedButtonEquiped,
	ClickedButtonMap,
	ClickedButtonStore,
	ClickedButtonWeapon,
	ClickedMapBack,
	ClickedRideHorse,
	ClickedShopBack,
	Mission_ClickAnimalButton,
	Mission_HitCollectableBottle,
	MyCtrl_HorseDead,
	MyCtrl_ReadyToDie,
	MyCtrl_RecoverSuccess,
	WeaponlistKnifeReached,
}
