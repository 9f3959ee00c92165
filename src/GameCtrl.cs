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
	public GameCtrlEntity gameCtrlEntity = new GameCtrlEntity();
	public MissionEntity m_MissionEntity;
	public MyCtrlPlayer m_pCtrlPlayer;
	public EnemyFactory m_pEnemyFactory;
	public Player myPlayer;
	public Player myHorse;
	private bool isOnHorse = false;
	private bool canHitPlayer = true;
	/// <summary>
	/// After bullets are bought: the ammo count and, for a gun in hand, the buy offer are brought up to date.
	/// </summary>
	public void BuyedBullets()
	{
		myPlayer.UpdateBullets();
		MyPlayerRealtimeData data = MyPlayerLoader.GetMyPlayerRealtimeData();
		if (data.isUsingGun)
		{
			UI_Manage.GetInstance().uiPlayingUICreator.CheckBuyBulletHints(data.gun_kind_ID);
		}
	}
	/// <summary>
	/// Dresses the player's model in the piece the shop has just saved as worn. The models are not
	/// part of this code base, so the change is only logged.
	/// </summary>
	public void ChangeClothes(ClothesType type, int id)
	{
		Debug.Log("[world] player wears " + type + " " + id);
	}
	/// <summary>
	/// The horse of that id, chosen in the shop, is the one the player rides from now on.
	/// </summary>
	public void ChangeHorse(int id)
	{
		m_pCtrlPlayer.ChangeMyHorse(m_pEnemyFactory.CreateHorse(id, m_pCtrlPlayer.myHorse.GetPosition()));
	}
	/// <summary>
	/// The player takes the gun of that kind, or the knife, in hand; the aim centre shows with a gun.
	/// </summary>
	public void ChangedWeapon(int id, bool isGun)
	{
		MyPlayerRealtimeData data = MyPlayerLoader.GetMyPlayerRealtimeData();
		data.isUsingGun = isGun;
		if (isGun)
		{
			data.gun_kind_ID = id;
		}
		myPlayer.UpdateBullets();
		UI_Manage.GetInstance().uiPlayingUICreator.EnableAimCenterUI(isGun);
	}
	/// <summary>
	/// A weapon equipped in the shop is the one in hand.
	/// </summary>
	public void GenerateWeapon(int id, bool isGun)
	{
		ChangedWeapon(id, isGun);
	}
	/// <summary>
	/// The player, who has no right-hand gun, gets one of the kind in hand, at his right foot for the quick draw.
	/// </summary>
	public void GenereQdGun()
	{
		myPlayer.gunR = new GameObject("Gun" + MyPlayerLoader.GetMyPlayerRealtimeData().gun_kind_ID);
		myPlayer.gunR.transform.parent = myPlayer.transform;
		myPlayer.SetGunMount(Player.GunMountPos.RightFoot);
	}
	/// <summary>
	/// The player, who has no right-hand gun, gets one of the kind in hand, in his right hand for the shoot practice.
	/// </summary>
	public void GenereSpGun()
	{
		myPlayer.gunR = new GameObject("Gun" + MyPlayerLoader.GetMyPlayerRealtimeData().gun_kind_ID);
		myPlayer.gunR.transform.parent = myPlayer.transform;
		myPlayer.SetGunMount(Player.GunMountPos.RightHand);
	}
	public List<PlayerBase> GetEnermyActiveList()
	{
		return m_pEnemyFactory.GetActiveList();
	}
	public static GameCtrl GetInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// The enemy factory, the player controller over the cowboy and his horse, who waits to be
	/// called, and the missions' entity; then the HUD.
	/// </summary>
	void Start()
	{
		m_pEnemyFactory = new EnemyFactory();
		m_pCtrlPlayer = new MyCtrlPlayer(myPlayer, myHorse, MyCtrlPlayerStates.PlayerOnFootState.Instance);
		m_pCtrlPlayer.DisableMyHorse();
		m_MissionEntity = new MissionEntity();
		UI_Manage.GetInstance().uiPlayingUICreator.Show(null);
	}

	public bool GetIsHoldingGun()
	{
		return MyPlayerLoader.GetMyPlayerRealtimeData().isUsingGun;
	}
	void Update()
	{
		GameCtrlData.updateTime = Time.deltaTime;
		// The enemies killed or removed last frame leave the active ones here, not while an attack walks the list.
		GetEnermyActiveList().RemoveAll(enemy => enemy.m_dPlayer == null || enemy.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood <= 0);
		m_pCtrlPlayer.MyUpdate();
	}

	public bool GetIsOnHorse()
	{
		return isOnHorse;
	}

	/// <summary>
	/// The horse falls out of the world; a rider is put on his feet beside it.
	/// </summary>
	public void MyHorseDie()
	{
		if(isOnHorse)
		{
			m_pCtrlPlayer.SetPlayerOffHorse();
			SetIsOnHorse(false);
		}
		m_pCtrlPlayer.DisableMyHorse();
	}
	/// <summary>
	/// Loads the scene, where the level starts anew as in Start: the old scene's HUD goes and the HUD shows by the new scene's rules.
	/// </summary>
	public void Quit(GameScenes scene, SceneState state)
	{
		GameSceneCtrl.LoadScene(scene, state);
		UI_Manage.GetInstance().uiPlayingUICreator.Hide(null);
		UI_Manage.GetInstance().uiPlayingUICreator.Show(null);
	}
	/// <summary>
	/// Gives back the time scale from before the matching SetTimeScale, so a window opened over
	/// another paused one leaves the game paused when it closes.
	/// </summary>
	public static void RecoverTimeScale()
	{
		Time.timeScale = timeScales.Count > 0 ? timeScales.Pop() : 1f;
	}
	public void SetCanHitPlayer(bool canHit)
	{
		canHitPlayer = canHit;
	}

	/// <summary>
	/// The HUD's sprint button is there only on the horse, and its attack buttons follow the horse's rules.
	/// </summary>
	public void SetIsOnHorse(bool onHorse)
	{
		isOnHorse = onHorse;
		if(MonoInstance<UI_PlayingUI>.instance != null)
		{
			MonoInstance<UI_PlayingUI>.instance.SetHorseSprintEnable(onHorse);
			MonoInstance<UI_PlayingUI>.instance.CheckShootAndReloadButton();
		}
	}
	public static void SetTimeScale(float scale)
	{
		timeScales.Push(Time.timeScale);
		Time.timeScale = scale;
	}
	/// <summary>
	/// A practice shot hit a target: one more in the combo.
	/// </summary>
	public void ShootPracticeGunHit(ShootTargetCollider col)
	{
		ShootPracticeCtrl.combo++;
	}
}
