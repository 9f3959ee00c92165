using UnityEngine;

/// <summary>
/// What the player did in the current run of a mission, as the bonus objectives count it. The
/// player's hits and kills fill it; a new run starts a new one.
/// </summary>
public class MissionSpecialData
{
	public bool playerBeHit = false;
	public int hitNum = 0;
	public int headshotNum = 0;
	public int hitSumNum = 0;
	public bool killEnemyOneShoot = false;
	public int killEnemyNum = 0;
	public int killOnHorseNum = 0;
	public int knifeKillNum = 0;
	// One bit per BulletType shot with.
	public int usedGunTypes = 0;
	public bool hasUsedKnife = false;
	public bool usedBlood = false;
	
	public void SetPlayerBeHit(bool beHit)
	{
		playerBeHit = beHit;
	}
	
	/// <summary>
	/// A shot that hit a mission enemy.
	/// </summary>
	public void AddHitNum(bool isHead)
	{
		hitNum++;
		if (isHead)
		{
			headshotNum++;
		}
	}
	
	/// <summary>
	/// Every shot, hit or miss.
	/// </summary>
	public void AddHitSumNum()
	{
		hitSumNum++;
	}
	
	public void SetKillEnemyOneShoot(bool oneShootKill)
	{
		killEnemyOneShoot = oneShootKill;
	}
	
	public void AddKillEnemyNum(bool onHorse)
	{
		killEnemyNum++;
		if (onHorse)
		{
			killOnHorseNum++;
		}
	}
	
	public void AddKnifeKillNum()
	{
		knifeKillNum++;
	}
	
	public void SetCurHitGunType(BulletType type)
	{
		usedGunTypes |= 1 << (int)type;
	}
	
	public void SetHasUsedKnife()
	{
		hasUsedKnife = true;
	}
	
	public void SetUsedBlood(bool used)
	{
		usedBlood = used;
	}
}
