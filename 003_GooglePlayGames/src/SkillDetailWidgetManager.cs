/*
 * Manages SkillDetailWidget entries built from hint responses, and holds scene references to a
 * caption and to an upgrade button with its label.
 */
using Transport.Messages.Responses.Hints;
using UnityEngine;
using UnityEngine.UI;

public class SkillDetailWidgetManager : WidgetManager<SkillDetailWidget, DynamicHintResponseMessage>
{
    [SerializeField]
    public SkillIconWithDescription Caption;

    [SerializeField]
    public Text UpgradeButtonText;

    [SerializeField]
    public GameObject UpgradeButton;
}
