using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A body in the world: the cowboy, his horse or an enemy. It moves by the joystick or toward a point,
/// carries its weapons, bones and clips, and its PlayerBase takes the hits.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class Player : MonoBehaviour
{
	public Transform HumanHangParent;
	public Transform LBrideTransform;
	public Transform LHandBride;
	public Collider MoveCollider;
	public Transform RBrideTransform;
	public Transform RHandBride;
	public Transform Root;
	public Transform TakeOffLeftHorse;
	public Transform TakeOffRightHorse;
	public Transform TakeOnBackHorse;
	public Transform TakeOnLeftHorse;
	public Transform TakeOnRightHorse;
	public Transform UpperArm;
	public AnimationCtrl animationCtrl;
	public BridgeRenderer bridgeRenderer;
	public GameObject gunL;
	public GameObject gunM;
	public GameObject gunR;
	public GameObject knife;
	public PlayerBase m_player;
	public NavMeshAgent navMeshAgent;
	public CharacterShadowTest shadowTest;
	// The rounds left in each gun's magazine, by gun kind; a gun not fired yet has a full one.
	private Dictionary<int, int> clipBullets = new Dictionary<int, int>();

	/// <summary>
	/// The magazine of the gun in hand is not full and the pack still holds its bullets.
	/// </summary>
	public bool CanReloadBullets()
	{
		int gunID = MyPlayerLoader.GetMyPlayerRealtimeData().gun_kind_ID;
		return GetClipBullets(gunID) < GunLoader.GetGunOriData(gunID).bullet_num && GetPackBullets(gunID) > 0;
	}

	int GetClipBullets(int gunID)
	{
		int num;
		return clipBullets.TryGetValue(gunID, out num) ? num : GunLoader.GetGunOriData(gunID).bullet_num;
	}

	// The saved bullets of the gun's bullet type.
	int GetPackBullets(int gunID)
	{
		switch ((BulletType)BulletLoader.GetBulletOriData(GunLoader.GetGunOriData(gunID).bullet_ID).bullet_type)
		{
		case BulletType.Rilfe:
			return GameDataSave.ReadRilfeBullet();
		case BulletType.Shotgun:
			return GameDataSave.ReadShotgunBullet();
		default:
			return GameDataSave.ReadPistolBullet();
		}
	}
	private PlayerBaseType playerType;
	private CommonMoveStates.MoveType moveType = CommonMoveStates.MoveType.Idle;
	private ArriveParam arriveParam;
	private bool isMoving = false;
	// How far the body still has to turn toward where it goes, signed, negative to the left.
	private float rotateAngle = 0f;
	private Player.GunMountPos gunMountPos = Player.GunMountPos.DoubleFoots;
	private LookType disabledLook;
	private float lookDisabledUntil;

	/// <summary>
	/// Makes its PlayerBase, its layer, clips and hit boxes for a cowboy, a horse or an enemy.
	/// </summary>
	public void InitPlayer(PlayerBaseType type)
	{
		playerType = type;
		m_player = new PlayerBase(this, type);
		switch(type)
		{
			case PlayerBaseType.Cowboy:
				gameObject.layer = GameCtrl.PlayerLayer;
				break;
			case PlayerBaseType.Horse:
				gameObject.layer = GameCtrl.MyHorseLayer;
				break;
			case PlayerBaseType.Enemy:
				gameObject.layer = GameCtrl.EnemyLayer;
				break;
		}
		ModelBonesType modelType = m_player.m_dPlayerBaseData.m_dProperty.modelType;
		animationCtrl = new AnimationCtrl();
		animationCtrl.InitAnmation(this, Root.gameObject, modelType, AnimalType.Horse1);
		bridgeRenderer = new BridgeRenderer();
		GameRegion.SetColliderRegion(modelType, this);
	}

	/// <summary>
	/// Goes where the joystick points, seen from the camera, or toward the arrive point; the horse
	/// sprints while its breath lasts.
	/// </summary>
	void Update()
	{
		isMoving = false;
		rotateAngle = 0f;
		switch(moveType)
		{
			case CommonMoveStates.MoveType.RockCtrl:
				if(InputPool.IsTouchingRock && InputPool.RockTouchingPos.sqrMagnitude > 0f)
				{
					Vector3 forward = GameCtrl.GetInstance().cameraCtrl.transform.forward;
					forward.y = 0f;
					forward = forward.normalized;
					Vector3 right = new Vector3(forward.z, 0f, -forward.x);
					float speed = ParamData.PlayerRunSpeed;
					if(playerType == PlayerBaseType.Horse)
					{
						speed = GameCtrl.GetInstance().m_pCtrlPlayer.m_dMyCtrlPlayerData.m_tHorseTimeCtrl.IsSprinting() ? ParamData.HorseSprintSpeed : ParamData.HorseRunSpeed;
					}
					Move(forward * InputPool.RockTouchingPos.y + right * InputPool.RockTouchingPos.x, speed, true);
				}
				break;
			case CommonMoveStates.MoveType.ArriveNoNav:
			case CommonMoveStates.MoveType.ArriveBackNoNav:
				if(!IsArriveXZ())
				{
					Vector3 dir = arriveParam.destination - transform.position;
					dir.y = 0f;
					float speed = arriveParam.speedType == SpeedType.Walk ? ParamData.PlayerWalkSpeed : ParamData.PlayerRunSpeed;
					// Backing up to a point keeps the heading.
					Move(dir.normalized * Mathf.Min(1f, dir.magnitude / (speed * Time.deltaTime)), speed, moveType == CommonMoveStates.MoveType.ArriveNoNav);
				}
				break;
		}
	}

	// dir's length (up to 1) scales the step.
	void Move(Vector3 dir, float speed, bool turn)
	{
		dir.y = 0f;
		if(turn)
		{
			rotateAngle = MathfVec.GetAngleBetweenVec3(Heading(), dir);
			float maxTurn = ParamData.TurnSpeed * Time.deltaTime;
			SetRotation(transform.eulerAngles.y + Mathf.Clamp(rotateAngle, -maxTurn, maxTurn));
		}
		transform.position += (dir.magnitude > 1f ? dir.normalized : dir) * speed * Time.deltaTime;
		isMoving = true;
	}

	public void SetCurrentMoveStates(CommonMoveStates.MoveType type)
	{
		moveType = type;
	}

	public void SetCurrentMoveStates(CommonMoveStates.MoveType type, ArriveParam param)
	{
		moveType = type;
		arriveParam = param;
	}

	public bool IsArriveXZ()
	{
		if(arriveParam == null)
		{
			return true;
		}
		Vector3 dir = arriveParam.destination - transform.position;
		dir.y = 0f;
		return dir.sqrMagnitude <= 0.01f;
	}

	public bool IsMoving()
	{
		return isMoving;
	}

	public bool HorseNeedPlayRotateAni()
	{
		return rotateAngle != 0f;
	}

	public float GetHorseAniRotateAngle()
	{
		return rotateAngle;
	}

	public void StopRotate()
	{
		rotateAngle = 0f;
	}

	public Vector3 GetPosition()
	{
		return transform.position;
	}

	public void SetPosition(Vector3 pos)
	{
		transform.position = pos;
	}

	public Quaternion GetRotation()
	{
		return transform.rotation;
	}

	public void SetRotation(float angleY)
	{
		transform.rotation = Quaternion.Euler(0f, angleY, 0f);
	}

	public void SetRotation(Vector3 forward)
	{
		forward.y = 0f;
		transform.rotation = Quaternion.LookRotation(forward);
	}

	public Vector3 Heading()
	{
		return transform.forward;
	}

	public bool IsActive()
	{
		return gameObject.active;
	}

	public void SetActive(bool active)
	{
		gameObject.active = active;
	}

	public void SetShadowEnable(bool enable)
	{
		shadowTest.enabled = enable;
	}

	public bool GetNavMeshEnable()
	{
		return navMeshAgent.enabled;
	}

	public void SetNavMesEnable(bool enable)
	{
		navMeshAgent.enabled = enable;
	}

	public void EnableMoveCollider()
	{
		MoveCollider.enabled = true;
	}

	public void DisableMoveCollider()
	{
		MoveCollider.enabled = false;
	}

	/// <summary>
	/// The knife when it is not in hand, else the gun of the kind in hand.
	/// </summary>
	public GunType GetCurrentGunType()
	{
		MyPlayerRealtimeData data = MyPlayerLoader.GetMyPlayerRealtimeData();
		if(!data.isUsingGun)
		{
			return GunType.Knife;
		}
		return (GunType)GunLoader.GetGunOriData(data.gun_kind_ID).gun_type;
	}

	/// <summary>
	/// Puts the knife away and shows the guns of the kind in hand.
	/// </summary>
	public void EnableGun()
	{
		DisableKnife();
		GunType type = (GunType)GunLoader.GetGunOriData(MyPlayerLoader.GetMyPlayerRealtimeData().gun_kind_ID).gun_type;
		gunR.SetActiveRecursively(type == GunType.RightGun || type == GunType.DoubleGun);
		gunL.SetActiveRecursively(type == GunType.DoubleGun);
		gunM.SetActiveRecursively(type == GunType.LongGunRilfe || type == GunType.LongGunShotgun);
	}

	public void DisableKnife()
	{
		knife.SetActiveRecursively(false);
	}

	/// <summary>
	/// Holsters the gun in hand: handguns at the feet, a long gun on the back.
	/// </summary>
	public void MountGunToFoot()
	{
		GunType type = (GunType)GunLoader.GetGunOriData(MyPlayerLoader.GetMyPlayerRealtimeData().gun_kind_ID).gun_type;
		SetGunMount(type == GunType.LongGunRilfe || type == GunType.LongGunShotgun ? Player.GunMountPos.MiddleBack : Player.GunMountPos.DoubleFoots);
	}

	public void SetGunMount(Player.GunMountPos pos)
	{
		gunMountPos = pos;
	}

	/// <summary>
	/// The head and gun stop following the aim for time seconds.
	/// </summary>
	public void DisableLook(LookType type, float time)
	{
		disabledLook = type;
		lookDisabledUntil = Time.time + time;
	}

	/// <summary>
	/// A new model root: the bones are found again under it by their names.
	/// </summary>
	public void SetPlayerBones(Transform root, ModelBonesType type)
	{
		Root = root;
		HumanHangParent = Bone(root, "HumanHangParent", HumanHangParent);
		LBrideTransform = Bone(root, "LBrideTransform", LBrideTransform);
		RBrideTransform = Bone(root, "RBrideTransform", RBrideTransform);
		TakeOffLeftHorse = Bone(root, "TakeOffLeftHorse", TakeOffLeftHorse);
		TakeOffRightHorse = Bone(root, "TakeOffRightHorse", TakeOffRightHorse);
		TakeOnBackHorse = Bone(root, "TakeOnBackHorse", TakeOnBackHorse);
		TakeOnLeftHorse = Bone(root, "TakeOnLeftHorse", TakeOnLeftHorse);
		TakeOnRightHorse = Bone(root, "TakeOnRightHorse", TakeOnRightHorse);
		UpperArm = Bone(root, "UpperArm", UpperArm);
	}

	static Transform Bone(Transform root, string name, Transform old)
	{
		Transform t = root.Find(name);
		return t != null ? t : old;
	}
	/// <summary>
	/// A shot of the gun in hand takes a round from its magazine; false when it is empty.
	/// </summary>
	public bool ShootBullet()
	{
		int gunID = MyPlayerLoader.GetMyPlayerRealtimeData().gun_kind_ID;
		int num = GetClipBullets(gunID);
		if(num <= 0)
		{
			return false;
		}
		clipBullets[gunID] = num - 1;
		UpdateBullets();
		return true;
	}

	/// <summary>
	/// Fills the magazine of the gun in hand from the pack, as far as the pack holds.
	/// </summary>
	public void ReloadBullets()
	{
		int gunID = MyPlayerLoader.GetMyPlayerRealtimeData().gun_kind_ID;
		int clip = GetClipBullets(gunID);
		int pack = GetPackBullets(gunID);
		int take = Mathf.Min(GunLoader.GetGunOriData(gunID).bullet_num - clip, pack);
		clipBullets[gunID] = clip + take;
		switch ((BulletType)BulletLoader.GetBulletOriData(GunLoader.GetGunOriData(gunID).bullet_ID).bullet_type)
		{
		case BulletType.Rilfe:
			GameDataSave.RilfeBullet = pack - take;
			break;
		case BulletType.Shotgun:
			GameDataSave.ShotgunBullet = pack - take;
			break;
		default:
			GameDataSave.PistolBullet = pack - take;
			break;
		}
		UpdateBullets();
	}

	public bool HasBulletsGunType()
	{
		return GetCurrentGunType() != GunType.Knife;
	}
	/// <summary>
	/// Shows the magazine and pack bullets of the gun in hand on the HUD.
	/// </summary>
	public void UpdateBullets()
	{
		int gunID = MyPlayerLoader.GetMyPlayerRealtimeData().gun_kind_ID;
		UI_Manage.GetInstance().uiPlayingUICreator.UpdateGunBullets(GetClipBullets(gunID), GetPackBullets(gunID));
	}
	public enum GunMountPos
	{
		DoubleFoots,
		MiddleBack,
		RightFoot,
		RightHand,
	}
}
