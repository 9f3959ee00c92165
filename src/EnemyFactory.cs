using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes and removes the enemies; keeps the living ones placed in the world.
/// </summary>
public class EnemyFactory
{
	private List<PlayerBase> m_lActiveList = new List<PlayerBase>();
	private int enemyNum = 0;

	public List<PlayerBase> GetActiveList()
	{
		return m_lActiveList;
	}

	/// <summary>
	/// Places an enemy cowboy at pos: a Player with head and body boxes on the enemy layer, among
	/// the active enemies, with a health bar.
	/// </summary>
	public PlayerBase CreateEnemy(Vector3 pos)
	{
		GameObject go = (GameObject)GameObject.Instantiate(Resources.Load("Enemy/Player"));
		go.name = "Enemy" + enemyNum++;
		Player player = go.GetComponent<Player>();
		player.InitPlayer(PlayerBaseType.Enemy);
		player.SetPosition(pos);
		m_lActiveList.Add(player.m_player);
		GetEnemyBloods().GenerateEnemyBlood(player.UpperArm);
		return player.m_player;
	}

	/// <summary>
	/// A horse of that id at pos, on the player's horse layer, for the player to take.
	/// </summary>
	public Player CreateHorse(int id, Vector3 pos)
	{
		GameObject go = (GameObject)GameObject.Instantiate(Resources.Load("Horse/Player"));
		go.name = "Horse" + id;
		Player horse = go.GetComponent<Player>();
		horse.InitPlayer(PlayerBaseType.Horse);
		horse.SetPosition(pos);
		return horse;
	}

	/// <summary>
	/// The health bars over the enemies.
	/// </summary>
	public static UI_PlayingUI_BloodFactory GetEnemyBloods()
	{
		return GameObject.FindObjectOfType<UI_PlayingUI_BloodFactory>();
	}

	public void DeletePlayerBase(PlayerBase player)
	{
		GetEnemyBloods().DestroyBloodPrefab(player.m_dPlayer.UpperArm);
		GameObject.Destroy(player.m_dPlayer.gameObject);
	}
}
