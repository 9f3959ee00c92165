using System;
using System.Collections.Generic;
using UnityEngine;

public class GameCtrl : MonoBehaviour
{
	public static int PlayerLayer = 8;
	public static int MyHorseLayer = 9;
	public static int EnemyLayer = 10;
	public static int AnimalLayer = 11;
	public static int CollectBoxLayer = 12;
	public static int ShootTargetLayer = 13;
	public static int PlayerLayerMask = 1 << PlayerLayer;
	/// <summary>
	/// What a shot can hit: the default layer (walls, ground), the horse, enemies, animals, whisky
	/// bottles and practice targets.
	/// </summary>
	public static int GunHitLayer = 1 | (1 << MyHorseLayer) | (1 << EnemyLayer) | (1 << AnimalLayer) | (1 << CollectBoxLayer) | (1 << ShootTargetLayer);
	public static int NavMeshAllMask = -1;
	public static int NavMeshJumpMask = 1 << 2;

	private static GameCtrl instance;
	private static System.Collections.Generic.Stack<float> timeScales = new System.Collections.Generic.Stack<float>();
	public CameraCtrl cameraCtrl;
	public GameCtrlEntity gameCtrlEntity;
	public MissionEntity m_MissionEntity;
	public MyCtrlPlayer m_pCtrlPlayer;
	public EnemyFactory m_pEnemyFactory;
	public Player myPlayer;
	public void BuyedBullets() { throw new System.NotImplementedException(); }
	/// <summary>
	/// Dresses the player's model in the piece the shop has just saved as worn. The models are not
	/// part of this code base, so the change is only logged.
	/// </summary>
	public void ChangeClothes(ClothesType type, int id)
	{
		Debug.Log("[world] player wears " + type + " " + id);
	}
	/// <summary>
	/// Puts the player's horse model to the horse the shop has just saved as ridden; only logged, as
	/// for the clothes.
	/// </summary>
	public void ChangeHorse(int id)
	{
		Debug.Log("[world] player rides horse " + id);
	}
	public void ChangedWeapon(int id, bool isGun) { throw new System.NotImplementedException(); }
	public void GenerateWeapon(int id, bool isGun) { throw new System.NotImplementedException(); }
	public void GenereQdGun() { throw new System.NotImplementedException(); }
	public void GenereSpGun() { throw new System.NotImplementedException(); }
	public List<PlayerBase> GetEnermyActiveList() { throw new System.NotImplementedException(); }
	public static GameCtrl GetInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
	}
	public bool GetIsHoldingGun() { throw new System.NotImplementedException(); }
	public bool GetIsOnHorse() { throw new System.NotImplementedException(); }
	public void MyHorseDie() { throw new System.NotImplementedException(); }
	public void Quit(GameScenes scene, SceneState state) { throw new System.NotImplementedException(); }
	/// <summary>
	/// Gives back the time scale from before the matching SetTimeScale, so a window opened over
	/// another paused one leaves the game paused when it closes.
	/// </summary>
	public static void RecoverTimeScale()
	{
		Time.timeScale = timeScales.Count > 0 ? timeScales.Pop() : 1f;
	}
	public void SetCanHitPlayer(bool canHit) { throw new System.NotImplementedException(); }
	public void SetIsOnHorse(bool onHorse) { throw new System.NotImplementedException(); }
	public static void SetTimeScale(float scale)
	{
		timeScales.Push(Time.timeScale);
		Time.timeScale = scale;
	}
	public void ShootPracticeGunHit(ShootTargetCollider col) { throw new System.NotImplementedException(); }
}
