/*
 * Lets Tab move keyboard focus to the Selectable below the current one. If the target is an
 * InputField, it also receives a simulated click so its caret is placed before it becomes
 * selected.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TabNavigation : MonoBehaviour
{
    private EventSystem _system;

    protected void Start()
    {
        _system = EventSystem.current;
    }

    protected void Update()
    {
        if (Input.GetKeyDown(KeyCode.Tab) && _system.currentSelectedGameObject != null)
        {
            // Assumes the selected object has a Selectable; focus stays where it is when nothing
            // lies below.
            var next = _system.currentSelectedGameObject.GetComponent<Selectable>().FindSelectableOnDown();
            
            if (next != null)
            {
            
                var inputfield = next.GetComponent<InputField>();
                if (inputfield != null) inputfield.OnPointerClick(new PointerEventData(_system));  //if it's an input field, also set the text caret
            
                _system.SetSelectedGameObject(next.gameObject, new BaseEventData(_system));
            }

        }
    }
}
