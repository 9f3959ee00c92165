using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Something messages can reach: each entity gets the next id when it is made.
/// </summary>
public class BaseEntity
{
	private static int nextID = 0;
	private static Dictionary<int, BaseEntity> entities = new Dictionary<int, BaseEntity>();

	private int id;

	public BaseEntity()
	{
		id = nextID++;
		entities[id] = this;
	}

	public int ID()
	{
		return id;
	}

	public static BaseEntity GetEntity(int id)
	{
		BaseEntity entity;
		entities.TryGetValue(id, out entity);
		return entity;
	}

	public virtual bool HandleMessage(Telegram msg)
	{
		return false;
	}
}
