using UnityEngine;

/// <summary>
/// The living side of a Player (the cowboy, the horse or an enemy): its blood and what a hit does.
/// </summary>
public class PlayerBase
{
	public Player m_dPlayer;
	public PlayerBaseData m_dPlayerBaseData = new PlayerBaseData();

	/// <summary>
	/// The cowboy's blood is the saved one; the horse and the enemies start at their full blood.
	/// </summary>
	public PlayerBase(Player player, PlayerBaseType type)
	{
		m_dPlayer = player;
		PlayerProperty property = m_dPlayerBaseData.m_dProperty;
		switch(type)
		{
			case PlayerBaseType.Cowboy:
				property.modelType = ModelBonesType.Cowboy;
				property.m_dMaxBlood = MyPlayerLoader.GetMyPlayerRealtimeData().max_blood;
				property.m_dCurrentBlood = MyPlayerLoader.GetMyPlayerRealtimeData().current_blood;
				break;
			case PlayerBaseType.Horse:
				property.modelType = ModelBonesType.Horse;
				property.m_dMaxBlood = ParamData.HorseMaxBlood;
				property.m_dCurrentBlood = ParamData.HorseMaxBlood;
				break;
			case PlayerBaseType.Enemy:
				property.modelType = ModelBonesType.Cowboy;
				property.m_dMaxBlood = ParamData.EnemyMaxBlood;
				property.m_dCurrentBlood = ParamData.EnemyMaxBlood;
				break;
		}
	}

	/// <summary>
	/// Takes the damage, which its health bar shows; at no blood it dies: the die clip plays and its boxes take no more shots.
	/// </summary>
	public void BeHit(int blood, ColliderBodyParts part)
	{
		PlayerProperty property = m_dPlayerBaseData.m_dProperty;
		if(property.m_dCurrentBlood <= 0)
		{
			return;
		}
		property.m_dCurrentBlood = Mathf.Max(0, property.m_dCurrentBlood - blood);
		Debug.Log("[player] " + m_dPlayer.name + " " + part + " -" + blood + ", blood " + property.m_dCurrentBlood);
		EnemyFactory.GetEnemyBloods().SetCurrentBlood(m_dPlayer.UpperArm, property.m_dCurrentBlood, property.m_dMaxBlood);
		if(property.m_dCurrentBlood <= 0)
		{
			m_dPlayer.animationCtrl.PlayAnimation(1f, 0.2f, AnimationType.die01, true);
			foreach(ColliderBody body in m_dPlayer.GetComponentsInChildren<ColliderBody>())
			{
				body.GetComponent<BoxCollider>().enabled = false;
			}
		}
	}
}
