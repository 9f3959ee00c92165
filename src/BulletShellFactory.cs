using UnityEngine;

/// <summary>
/// Throws out a spent shell after a shot; here it prints it.
/// </summary>
public class BulletShellFactory
{
	private static BulletShellFactory instance = new BulletShellFactory();

	public static BulletShellFactory GetInstance()
	{
		return instance;
	}

	public void GenerateBulletShell(BulletType type, Vector3 pos, Vector3 heading)
	{
		Debug.Log("[shell] " + type);
	}
}
