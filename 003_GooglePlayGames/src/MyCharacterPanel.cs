/*
 * Panel for the player's own character, adding the user's experience bar and a charges image whose
 * fill follows expower. It takes MyCharacter the first time MyCharacter is available and never
 * switches to another selected character. Ally is always true here, so the stamina bar is drawn.
 */
using System;


using UnityEngine;
using UnityEngine.UI;


public class MyCharacterPanel : AbstractCharacterPanel
{
    [SerializeField]
    protected BarIndicator ExpProgress;

    /// <summary>
    /// Fill amounts indexed by bounded expower: 11 entries for indices 0 to 10, used while both
    /// MaxExpower and the current expower are at most 10.
    /// </summary>
    private static readonly float[] ChargesIndicatorPositions = new[]
                                                                    {
                                                                        0.000f, 0.516f, 0.561f, 0.606f, 0.644f, 0.685f, 0.730f, 0.768f, 0.809f,
                                                                        0.847f, 0.938f
                                                                    };

    /// <summary>
    /// 21 entries for indices 0 to 20, used once either value exceeds 10.
    /// </summary>
    private static readonly float[] ChargesIndicatorPositionsUpgraded = new[]
                                                                            {
                                                                                0.000f, 0.495f, 0.520f, 0.540f, 0.560f, 0.580f, 0.600f, 0.625f,
                                                                                0.644f, 0.665f, 0.680f, 0.708f, 0.723f, 0.745f, 0.768f, 0.791f,
                                                                                0.802f, 0.828f, 0.851f, 0.874f, 0.938f
                                                                            };

    protected override void OnCharacterSelectionChanged(AbstractCharacter selectedCharacter)
    {
        // Assigns only when nothing is shown yet, so later selections of other characters leave
        // this panel unchanged.
        if (Character == null && CombatData.MyCharacter != null)
        {
            Character = CombatData.MyCharacter;
        }
        Ally = true;
    }

    public override void Start()
    {
        base.Start();
        var userData = DependencyContainer.GetContainer().Resolve<IUserData>();
        var userInfo = userData.UserInfo;
        // Experience is read once from the user's info at Start, not from combat indicator events.
        ExpProgress.SetProgress(userInfo.NextLevelExperience, userInfo.Experience);
    }


    protected override void OnIndicatorsChanged()
    {
        base.OnIndicatorsChanged();

        var exppower = Character.Indicators.GetBoundedExpower();
        // MaxExpower 10 with expower 3 picks the first table, fill 0.606; MaxExpower 15 with
        // expower 3 picks the upgraded one, fill 0.540.
        var position = Math.Max(Character.Indicators.MaxExpower, exppower) <= 10 ?
            ChargesIndicatorPositions[exppower] :
            ChargesIndicatorPositionsUpgraded[exppower];

        Image imageField = Unity3DHelper.FindInChild(gameObject, "ChargesImage").GetComponent<Image>();
        imageField.fillAmount = position;
    }
}
