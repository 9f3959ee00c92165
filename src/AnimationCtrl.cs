using UnityEngine;

/// <summary>
/// Plays a Player's clips on its model's Animation. Turn and transition clips play on layer 1 over
/// the body's clip on layer 0. A clip is finished at a normalized time once it got there or no
/// longer plays.
/// </summary>
public class AnimationCtrl
{
	// The reload clips' lengths, by the hands a gun takes; a gun's reload_time scales them.
	public static float bothHandReloadTime = 2f;
	public static float longGunReloadTime = 2.5f;
	// Where in the right-hand shoot clip the shot goes off, as a normalized time.
	public static float rShootTime = 0.3f;
	public static float rightHandReloadTime = 1.5f;

	private Animation animation;
	private AnimationType currentLayer1 = AnimationType.Null;

	public AnimationType GetCurrentAnimationTypeLayer1()
	{
		return currentLayer1;
	}

	public void InitAnmation(Player player, GameObject model, ModelBonesType bones, AnimalType animal)
	{
		animation = model.GetComponent<Animation>();
		if(animation == null)
		{
			animation = model.AddComponent<Animation>();
		}
		currentLayer1 = AnimationType.Null;
	}

	public bool IsAnimationFinish(AnimationType type, float time)
	{
		AnimationState state = animation[type.ToString()];
		return !state.enabled || state.normalizedTime >= time;
	}

	public void PlayAnimation(float speed, AnimationType type, bool restart)
	{
		PlayAnimation(speed, 0f, type, restart);
	}

	public void PlayAnimation(float speed, AnimationType type, float crossTime, bool restart)
	{
		PlayAnimation(speed, crossTime, type, restart);
	}

	/// <summary>
	/// Fades to the clip in crossTime; a clip already playing goes on from where it is unless
	/// restart.
	/// </summary>
	public void PlayAnimation(float speed, float crossTime, AnimationType type, bool restart)
	{
		string name = type.ToString();
		AnimationState state = animation[name];
		state.layer = (name.Contains("Turn") || name.Contains("Transition")) ? 1 : 0;
		state.speed = speed;
		if(restart)
		{
			state.time = 0f;
		}
		animation.CrossFade(name, crossTime);
		if(state.layer == 1)
		{
			currentLayer1 = type;
		}
	}

	public void PlayAnimation(float speed, float crossTime, AnimationType type, float speedScale, bool restart)
	{
		PlayAnimation(speed * speedScale, crossTime, type, restart);
	}

	public void StopAnimationLayer1()
	{
		if(currentLayer1 != AnimationType.Null)
		{
			animation.Stop(currentLayer1.ToString());
		}
		currentLayer1 = AnimationType.Null;
	}
}
