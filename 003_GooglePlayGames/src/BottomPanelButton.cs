/*
 * Holds the button, label, image and object type for one bottom-panel button.
 */
using UnityEngine.UI;
using UnityEngine;

public class BottomPanelButton : MonoBehaviour
{
    public Button button;
    public Text text;
    public Image image;

    public EObjectType ObjectType { get; set; }
}
