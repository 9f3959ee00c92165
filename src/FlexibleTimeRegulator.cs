using UnityEngine;

/// <summary>
/// Tells when a period of scaled game time has passed since it was last (re)started.
/// </summary>
public class FlexibleTimeRegulator
{
	protected float periodTime = 0f;
	protected float startTime;
	protected bool enable = true;

	public FlexibleTimeRegulator()
	{
		startTime = Now();
	}

	protected virtual float Now()
	{
		return Time.time;
	}

	/// <summary>
	/// Starts a new period of the given length from now.
	/// </summary>
	public void ResetPeriodTime(float time)
	{
		periodTime = time;
		ReEnableRegulator();
	}

	/// <summary>
	/// Starts the same period again from now.
	/// </summary>
	public void ReEnableRegulator()
	{
		startTime = Now();
		enable = true;
	}

	public void DisableRegulator()
	{
		enable = false;
	}

	public bool IsTimeEnable()
	{
		return enable;
	}

	public bool IsTimeEnd()
	{
		return enable && Now() - startTime >= periodTime;
	}
}
