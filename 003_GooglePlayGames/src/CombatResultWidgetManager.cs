using Transport.Messages.Common.Descriptions.Dialogs;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Менеджер для CombatResultItemWidget
/// </summary>
public class CombatResultWidgetManager : WidgetManager<CombatResultItemWidget, DialogDescriptionItemMessage>
{
    /// <summary>
    /// до горизонтального списка
    /// </summary>
    private ScrollRect sr;
}
