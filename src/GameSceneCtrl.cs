using UnityEngine;

/// <summary>
/// The scene the player is in. A level starts in the novice village; GameCtrl.Quit loads another.
/// </summary>
public static class GameSceneCtrl
{
	private static GameScenes currentScene = GameScenes.NoviceVillage;

	public static GameScenes GetCurrentScene()
	{
		return currentScene;
	}

	public static void LoadScene(GameScenes scene, SceneState state)
	{
		Debug.Log("[scene] load " + scene + " " + state);
		currentScene = scene;
	}
}
