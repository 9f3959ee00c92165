using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes the texture of a gun's stat pentagon from its five values (0 to 1: attack, ammo, reload,
/// shot interval, range). Nothing is drawn here: the pentagon only holds the values it shows.
/// </summary>
public class UI_Shop_GunPentagon
{
	private static UI_Shop_GunPentagon instance = new UI_Shop_GunPentagon();

	public static UI_Shop_GunPentagon Instance
	{
		get { return instance; }
	}

	/// <summary>
	/// The values of the pentagon made last; empty once destroyed.
	/// </summary>
	public List<float> values = new List<float>();

	public Texture GeneratePentagon(List<float> _values)
	{
		values = new List<float>(_values);
		Texture texture = new Texture();
		texture.name = "Pentagon " + string.Join(" ", values.ConvertAll(v => v.ToString("0.00")).ToArray());
		Debug.Log("[pentagon] " + texture.name);
		return texture;
	}

	public void DestroyPentagon()
	{
		values.Clear();
	}
}
