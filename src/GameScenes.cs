/*
 * Scenes GameSceneCtrl can load; the game starts in NoviceVillage.
 */
using UnityEngine;

public enum GameScenes
{
	Bar,
	Canyon,
	Cell,
	Cemetery,
	Forest,
	Mine,
	NoviceVillage,
}
