using System.Linq;
using UnityEngine.UI;

/// <summary>
/// The toggle of the group that is on; null when none is.
/// </summary>
public static class ToggleGroupExtension
{
    public static Toggle GetSelectedToggle(this ToggleGroup group)
    {
        return group.ActiveToggles().FirstOrDefault();
    }
}
