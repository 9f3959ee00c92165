/*
 * Plays a brief level-up effect: Show activates the object, starts two particle effects and a 0.5
 * second timer, and Update hides the object once the timer ends.
 */
using UnityEngine;

public class UI_Shop_WeaponLevelUp : MonoBehaviour
{
    public ParticleIgnoreTimeScale particle1;
    public ParticleIgnoreTimeScale particle2;

    private enum LevelUpState
    {
        Null,
        ShowingParticle
    }

    /// <summary>
    /// Update only acts in ShowingParticle, and the state is set back to Null before Hide, so each
    /// effect ends once.
    /// </summary>
    private LevelUpState levelUpState = LevelUpState.Null;
    private FlexibleRealTimeRegulator m_tTimeRegulator = new FlexibleRealTimeRegulator();

    public void Show()
    {
        gameObject.SetActiveRecursively(true);
        ShowWeaponLevelUp();
    }

    private void Update()
    {
        switch (levelUpState)
        {
            case LevelUpState.Null:
                break;
            case LevelUpState.ShowingParticle:
                if (m_tTimeRegulator.IsTimeEnd())
                {
                    levelUpState = LevelUpState.Null;
                    Hide();
                }
                break;
        }
    }

    private void ShowWeaponLevelUp()
    {
        gameObject.SetActiveRecursively(true);
        // The timer is reset before the state switches, so the first Update poll measures from
        // this call.
        m_tTimeRegulator.ResetPeriodTime(0.5f);
        levelUpState = LevelUpState.ShowingParticle;

        particle1.Play(0.5f);
        particle2.Play(0.3f);
    }

    public void Hide()
    {
        gameObject.SetActiveRecursively(false);
    }
}
