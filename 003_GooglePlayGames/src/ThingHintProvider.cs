using UnityEngine;

/// <summary>
/// Opens the thing hint dialog, without actions, for the thing id.
/// </summary>
public class ThingHintProvider : IHintProvider
{
    public void ShowHint(EHintType hintType, int id, int subId, Vector3 position)
    {
        DependencyContainer.GetContainer().Resolve<ThingHintController>().ShowThingHint(id, EThingContextWindow.WINDOW_WITHOUT_ACTION, null, null);
    }
}
