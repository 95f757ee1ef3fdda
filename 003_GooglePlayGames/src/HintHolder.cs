using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Marks a UI element as having a hint: a click on it shows the hint of HintType for Id and SubId
/// at the click point.
/// </summary>
public class HintHolder : MonoBehaviour, IPointerClickHandler
{
    public EHintType HintType;
    public int Id;
    public int SubId;

    public void OnPointerClick(PointerEventData eventData)
    {
        HintManager.GetHintProvider(HintType).ShowHint(HintType, Id, SubId, eventData.position);
    }
}
