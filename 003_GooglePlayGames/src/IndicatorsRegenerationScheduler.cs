using System.Collections;
using UnityEngine;

/// <summary>
/// Boot scene object "IndicatorsRegenerationSchedule": while the server reports a regeneration
/// time, refreshes the player's life, mana and stamina once a second between server updates.
/// </summary>
public class IndicatorsRegenerationScheduler : MonoBehaviour
{
    private const float REFRESH_INTERVAL = 1f;

    private IUserData _userData;

    /// <summary>
    /// Zero stops the refresh.
    /// </summary>
    public void OnRegenereationTimeChanged(int regenerationTime)
    {
        StopAllCoroutines();
        if (regenerationTime > 0)
        {
            StartCoroutine(Regenerate());
        }
    }

    private IEnumerator Regenerate()
    {
        while (true)
        {
            yield return new WaitForSeconds(REFRESH_INTERVAL);
            if (_userData == null)
            {
                _userData = DependencyContainer.GetContainer().Resolve<IUserData>();
            }
            _userData.Indicators.RefreshIndicators();
        }
    }
}
