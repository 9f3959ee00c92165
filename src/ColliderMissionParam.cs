using UnityEngine;

/// <summary>
/// The mission a mission sender gives.
/// </summary>
public class ColliderMissionParam
{
	public int missionID;
	public MissionUnlockType missionType;

	public ColliderMissionParam(MissionUnlockType _missionType, int _missionID)
	{
		missionType = _missionType;
		missionID = _missionID;
	}
}
