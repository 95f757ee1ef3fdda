/*
 * Builds bottom-panel buttons from prefabs. AddButton picks the general prefab and container or
 * the return ones by type, fills the BottomPanelButton with object type, label and sprite, and
 * returns the button's click event so the caller can attach its own handler.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class BottomPanel : MonoBehaviour, IBottomPanel
{
    [SerializeField] protected GameObject buttonPrefab;
    [SerializeField] protected GameObject returnButtonPrefab; 
    [SerializeField] protected GameObject buttonsPanel;
    [SerializeField] protected GameObject returnButtonPanel;

    public UnityEvent AddButton(EBottomPanelButtonType type, Sprite image, string text, EObjectType objectType)
    {
        GameObject buttonGo = Instantiate(type == EBottomPanelButtonType.General ? buttonPrefab : returnButtonPrefab);

        buttonGo.transform.SetParent(type == EBottomPanelButtonType.General ? buttonsPanel.transform : returnButtonPanel.transform, false);
        BottomPanelButton button = buttonGo.GetComponent<BottomPanelButton>();
        button.ObjectType = objectType;

        // The label is optional, so prefabs without a Text only get the image.
        if (button.text != null)
        {
            button.text.text = text;
        }
        button.image.sprite = image;
        return button.button.onClick;
    }
}
