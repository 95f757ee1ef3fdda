/*
 * Shows one message recipient by login. RemoveButton destroys the whole panel. SetRecipient must
 * run before Start, because Start reads the login from the stored context-menu data.
 */
using UnityEngine;
using UnityEngine.UI;

public class RecipientPanel : MonoBehaviour
{
    [SerializeField] protected Text LoginText;
    [SerializeField] protected Button MenuButton;
    [SerializeField] protected Button RemoveButton;

    [SerializeField] protected Transform ContentTransform;

    private UserContextMenuResolver _menuResolver;
    private UserContextMenuData _contextMenuData;

    public UserContextMenuData ContextMenuData
    {
        get { return _contextMenuData; }
    }

    public void Start()
    {
        // Destroying gameObject removes the panel together with its children.
        RemoveButton.onClick.AddListener(() =>
            {
                Destroy(gameObject);
        });
        // Throws if SetRecipient was not called before Start.
        LoginText.text = ContextMenuData.Login;
    }

    public void SetRecipient(UserContextMenuData contextMenuData, UserContextMenuResolver menuResolver)
    {
        _contextMenuData = contextMenuData;
        _menuResolver = menuResolver;
    }
}
