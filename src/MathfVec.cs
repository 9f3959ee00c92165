using System;
using UnityEngine;

/// <summary>
/// Math and clock helpers. There is no game server: the "serve" clock is the device's UTC clock and
/// the "native" clock its local clock, both counted from 1970-01-01.
/// </summary>
public static class MathfVec
{
	private static DateTime epoch = new DateTime(1970, 1, 1);

	public static int GetNativeDayTime()
	{
		return (DateTime.Now.Date - epoch).Days;
	}

	public static int GetServeDayTime()
	{
		return (DateTime.UtcNow.Date - epoch).Days;
	}

	public static long GetNativeSeconds()
	{
		return (long)(DateTime.Now - epoch).TotalSeconds;
	}

	public static long GetServeSecondsTime()
	{
		return (long)(DateTime.UtcNow - epoch).TotalSeconds;
	}

	// Always true: with no server, the serve clock is the device clock, which is always there.
	public static bool ServeTimeReady()
	{
		return true;
	}

	// The angle on the ground plane (XZ) from a to b in degrees, -180 to 180; positive when b lies
	// to the right of a.
	public static float GetAngleBetweenVec3(Vector3 a, Vector3 b)
	{
		double cross = a.z * b.x - a.x * b.z;
		double dot = a.x * b.x + a.z * b.z;
		return (float)(Math.Atan2(cross, dot) * 180.0 / Math.PI);
	}

	#region gun chart values, 0 to 1 against the largest value among all rows of Data/Gun
	private static float Max(Func<GunOriData, float> value)
	{
		DataTable<GunOriData> table = DataTable<GunOriData>.Load("Gun");
		float max = 0f;
		foreach (int id in table.ids)
		{
			max = Math.Max(max, value(table.Get(id)));
		}
		return max;
	}

	public static float GetPower01(int atk)
	{
		return atk / Max(g => g.gun_atk);
	}

	public static float GetAMMD01(int bulletNum)
	{
		return bulletNum / Max(g => g.bullet_num);
	}

	public static float GetShootRange01(float range)
	{
		return range / Max(g => g.gun_range);
	}

	// Shorter times are better, so the two times are turned round: the slowest gives 0.
	public static float GetReload01(float reloadTime)
	{
		return 1f - reloadTime / Max(g => g.reload_time);
	}

	public static float GetShootBetweenTime01(float shootTime)
	{
		return 1f - shootTime / Max(g => g.shoot_time);
	}
	#endregion

	#region nav mesh
	// There is no nav mesh: every position counts as on it, the sampled point is the position
	// itself, and the area mask is left as it was.
	public static bool SampleNavMesh(Vector3 pos, int areaMask, ref Vector3 hitPos)
	{
		hitPos = pos;
		return true;
	}

	public static bool SampleNavMesh(Vector3 pos, int areaMask, ref int hitAreaMask)
	{
		return true;
	}
	#endregion
}
