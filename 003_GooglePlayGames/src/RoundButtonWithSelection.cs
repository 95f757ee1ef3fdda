using UnityEngine;

/// <summary>
/// Selection here is an extra child object created under Root; Selected is true while that object
/// exists.
/// </summary>
public class RoundButtonWithSelection : MonoBehaviour
{
    [SerializeField] protected Transform Root;
    [SerializeField] protected GameObject selectionPrefab;

    private GameObject _selection;

    public void SetSelection()
    {
        if (_selection == null)
        {
            _selection = Instantiate(selectionPrefab);
            _selection.transform.SetParent(Root, false);
        }
    }

    public void ClearSelection()
    {
        // Destroy runs at the end of the frame, so the field is cleared at once, which lets
        // SetSelection create a new one within the same frame.
        if (_selection != null)
        {
            Destroy(_selection);
            _selection = null;
        }
    }

    public bool Selected
    {
        get { return _selection != null; }
        set
        {
            if (value)
            {
                if (_selection == null)
                    SetSelection();
            }
            else
            {
                if (_selection != null)
                    ClearSelection();
            }
        }
    }
}
