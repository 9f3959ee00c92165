using System;
using System.Collections.Generic;
using UnityEngine;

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
	public void DisableKnife() { throw new System.NotImplementedException(); }
	public void DisableLook(LookType type, float time) { throw new System.NotImplementedException(); }
	public void DisableMoveCollider() { throw new System.NotImplementedException(); }
	public void EnableGun() { throw new System.NotImplementedException(); }
	public void EnableMoveCollider() { throw new System.NotImplementedException(); }
	public GunType GetCurrentGunType() { throw new System.NotImplementedException(); }
	public float GetHorseAniRotateAngle() { throw new System.NotImplementedException(); }
	public bool GetNavMeshEnable() { throw new System.NotImplementedException(); }
	public Vector3 GetPosition() { throw new System.NotImplementedException(); }
	public Quaternion GetRotation() { throw new System.NotImplementedException(); }
	public bool HasBulletsGunType()
	{
		return GetCurrentGunType() != GunType.Knife;
	}
	public Vector3 Heading() { throw new System.NotImplementedException(); }
	public bool HorseNeedPlayRotateAni() { throw new System.NotImplementedException(); }
	public void InitPlayer(PlayerBaseType type) { throw new System.NotImplementedException(); }
	public bool IsActive() { throw new System.NotImplementedException(); }
	public bool IsArriveXZ() { throw new System.NotImplementedException(); }
	public bool IsMoving() { throw new System.NotImplementedException(); }
	public void MountGunToFoot() { throw new System.NotImplementedException(); }
	public void SetActive(bool active) { throw new System.NotImplementedException(); }
	public void SetCurrentMoveStates(CommonMoveStates.MoveType type) { throw new System.NotImplementedException(); }
	public void SetCurrentMoveStates(CommonMoveStates.MoveType type, ArriveParam param) { throw new System.NotImplementedException(); }
	public void SetGunMount(Player.GunMountPos pos) { throw new System.NotImplementedException(); }
	public void SetNavMesEnable(bool enable) { throw new System.NotImplementedException(); }
	public void SetPlayerBones(Transform root, ModelBonesType type) { throw new System.NotImplementedException(); }
	public void SetPosition(Vector3 pos) { throw new System.NotImplementedException(); }
	public void SetRotation(float angleY) { throw new System.NotImplementedException(); }
	public void SetRotation(Vector3 forward) { throw new System.NotImplementedException(); }
	public void SetShadowEnable(bool enable) { throw new System.NotImplementedException(); }
	public void StopRotate() { throw new System.NotImplementedException(); }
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
