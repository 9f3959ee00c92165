using UnityEngine;

/// <summary>
/// Single live instance of a window: set when it wakes, cleared when it is destroyed.
/// </summary>
public class MonoInstance<T> : MonoBehaviour where T : MonoInstance<T>
{
	public static T instance;

	protected virtual void Awake()
	{
		instance = (T)this;
	}

	protected virtual void OnDestroy()
	{
		if (instance == this) {
			instance = null;
		}
	}
}
