using System;
using System.Collections.Generic;
using UnityEngine;

public static class GameSceneCtrl
{
	public static GameScenes GetCurrentScene() { throw new System.NotImplementedException(); }
}
