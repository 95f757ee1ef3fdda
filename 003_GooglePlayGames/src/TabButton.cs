/*
 * One tab whose background sprite shows its selection and which reports clicks through the
 * OnSelect delegate. UpdateView stores the index and shows the icon only when one is given.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class TabButton : MonoBehaviour
{
    [SerializeField]
    protected Image IconImage;

    private Image _image;

    public int Index { get; private set; }

    public System.Action<TabButton> OnSelect;

    public void Awake()
    {
        _image = GetComponent<Image>();
        IconImage.gameObject.SetActive(false);
    }

    public void Start()
    {
        // Needs a Button on the same object besides the required Image; the listener is added
        // once, in Start.
        GetComponent<Button>().onClick.AddListener(OnCLickHandler);
    }   

    public void SetSelection(bool selection)
    {
        _image.sprite = AtlasUtils.GetTabSkin(selection);
    }

    public void UpdateView(int index, Sprite icon)
    {
        Index = index;
        if(icon != null)
        {
            IconImage.sprite = icon;
            // Resizes the icon to the sprite's native pixel size.
            IconImage.SetNativeSize();
        }

        IconImage.gameObject.SetActive(icon != null);
    }

    public void OnCLickHandler()
    {
        if (OnSelect != null)
            OnSelect(this);
    }
}
