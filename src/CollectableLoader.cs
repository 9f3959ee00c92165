using UnityEngine;

// A whisky bottle placed in the world, by its collider's ID: destroy is set once it was shot and
// collected, and saved as "Collectable_<id>_destroy" so it is collected only once.
public class CollectableRealtimeData
{
	private int id;

	public CollectableRealtimeData(int _id)
	{
		id = _id;
	}

	public bool destroy
	{
		get { return PlayerPrefs.GetInt("Collectable_" + id + "_destroy", 0) == 1; }
		set { PlayerPrefs.SetInt("Collectable_" + id + "_destroy", value ? 1 : 0); }
	}
}

public static class CollectableLoader
{
	public static CollectableRealtimeData GetCollectableRealtimeData(int id)
	{
		return new CollectableRealtimeData(id);
	}
}
