using UnityEngine;

/// <summary>
/// The horse's breath for sprinting: held sprint on the horse spends it, otherwise it comes back;
/// the HUD's sprint bar shows what is left.
/// </summary>
public class HorseTimeCtrl
{
	private float runtime = ParamData.HorseSprintTime;
	private bool sprinting = false;

	public bool IsSprinting()
	{
		return sprinting;
	}

	public void MyUpdate(float deltaTime)
	{
		sprinting = GameCtrl.GetInstance().GetIsOnHorse() && InputPool.buttonHorseSprint && runtime > 0f;
		if(sprinting)
		{
			runtime = Mathf.Max(0f, runtime - deltaTime);
		}
		else
		{
			runtime = Mathf.Min(ParamData.HorseSprintTime, runtime + deltaTime / ParamData.HorseSprintRecoverTime);
		}
		if(MonoInstance<UI_PlayingUI>.instance != null)
		{
			MonoInstance<UI_PlayingUI>.instance.SetCurrentHorseSprint(runtime / ParamData.HorseSprintTime);
		}
	}

	public void RecoverMaxRuntime()
	{
		runtime = ParamData.HorseSprintTime;
	}
}
