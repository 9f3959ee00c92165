using UnityEngine;

/// <summary>
/// Where things sit on the models: each gun's muzzle and shell port (by gun_src_index, local to
/// the gun), and the hit boxes of each kind of body.
/// </summary>
public static class GameRegion
{
	public static Vector3[] GunNozzle = new Vector3[] {
		new Vector3(0f, 0.05f, 0.25f), new Vector3(0f, 0.05f, 0.25f), new Vector3(0f, 0.05f, 0.3f),
		new Vector3(0f, 0.05f, 0.9f), new Vector3(0f, 0.05f, 0.8f), new Vector3(0f, 0.05f, 1f) };
	public static Vector3[] GunShellPos = new Vector3[] {
		new Vector3(0.03f, 0.05f, 0.05f), new Vector3(0.03f, 0.05f, 0.05f), new Vector3(0.03f, 0.05f, 0.05f),
		new Vector3(0.05f, 0.05f, 0.2f), new Vector3(0.05f, 0.05f, 0.2f), new Vector3(0.05f, 0.05f, 0.2f) };

	/// <summary>
	/// Puts the hit boxes under the player's model, on the player's layer: a body and a head for
	/// people, a body for a horse.
	/// </summary>
	public static void SetColliderRegion(ModelBonesType type, Player player)
	{
		if(type == ModelBonesType.Horse)
		{
			SetBox(player, ColliderBodyParts.Body, new Vector3(0f, 1.2f, 0f), new Vector3(0.8f, 1.2f, 2.2f));
		}
		else
		{
			SetBox(player, ColliderBodyParts.Body, new Vector3(0f, 0.9f, 0f), new Vector3(0.6f, 1.2f, 0.6f));
			SetBox(player, ColliderBodyParts.Head, new Vector3(0f, 1.7f, 0f), new Vector3(0.3f, 0.3f, 0.3f));
		}
	}

	static void SetBox(Player player, ColliderBodyParts part, Vector3 pos, Vector3 size)
	{
		Transform t = player.Root.Find("Collider" + part);
		if(t == null)
		{
			t = new GameObject("Collider" + part).transform;
			t.parent = player.Root;
			t.gameObject.AddComponent<BoxCollider>();
			t.gameObject.AddComponent<ColliderBody>();
		}
		t.gameObject.layer = player.gameObject.layer;
		t.localPosition = pos;
		t.GetComponent<BoxCollider>().size = size;
		ColliderBody body = t.GetComponent<ColliderBody>();
		body.part = part;
		body.player = player;
	}
}
