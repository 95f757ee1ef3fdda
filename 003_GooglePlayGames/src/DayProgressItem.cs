/*
 * Styles one day cell of the bonus calendar and switches its look between selected and unselected.
 * Awake finds the two captions under dayFon, sets their fonts, gradient and outlines, and ends by
 * applying the unselected look; the Selected setter then toggles the highlight image, the outline
 * and caption colours, and the gradient.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Отдельный элемент в контроллере DayProgressPanel,
/// отображающий день ежедневного бонуса.
/// </summary>
public class DayProgressItem : MonoBehaviour
{
    #region Private properties

    private Text _caption1, _caption2;
    private bool _selected;
    private Image _image;
    private Outline _outline1, _outline2;
    private Gradient _gradient;

    #endregion //Private properties

    #region Properties

    /// <summary>
    /// Выбран ли день
    /// </summary>
    public bool Selected
    {
        get
        {
            return _selected;
        }
        set
        {
            _selected = value;
            // The highlight image is the item's first child and is shown only while selected; the
            // gradient is shown only while unselected.
            _image.enabled = value;
            Color outlineColor;
            outlineColor = value ? new Color(248f,215f,130f,188f) : new Color(0,0,0,188f);
            _outline1.effectColor = outlineColor;
            _outline2.effectColor = outlineColor;
            Color captionColor;
            captionColor = value ? new Color(0f,0f,0f,255f) : new Color(255f,255f,255f,255f);
            _caption1.color = captionColor;
            _caption2.color = captionColor;
            _gradient.enabled = value != true;            
        }
    }

    #endregion //Properties

    #region Private methods

    private void Awake()
    {
        // dayFon's child 0 and child 1 are the two captions; only the second gets its text here,
        // from the day resource key.
        Transform captionContainer = transform.Find("dayFon");
        // This outline on dayFon itself is not kept in a field, so Selected never changes it.
        Outline outline = captionContainer.gameObject.AddComponent<Outline>();
        Color outlineColor;
        outlineColor = new Color(0,0,0,188f);
        outline.effectColor = outlineColor;
        _caption1 = captionContainer.GetChild(0).GetComponent<Text>();
        _caption2 = captionContainer.GetChild(1).GetComponent<Text>();
        _caption2.text = ResourceStrings.GetString("messages.dailybonuswindow.day");
        _gradient = _caption2.gameObject.AddComponent<Gradient>();
        _gradient.bottomColor = new Color32(0x8f,0x73,0x2f,0xff);
        _gradient.topColor = new Color32(0xff,0xf3,0xcc,0xff); 
        outlineColor = new Color(248f,215f,130f,188f);
        outline = _caption1.gameObject.AddComponent<Outline>();
        outline.effectColor = outlineColor;
        outline = _caption2.gameObject.AddComponent<Outline>();
        outline.effectColor = outlineColor;

        _caption1.font = VisualPrefabsHolder.Instance.BoldStandardFont;
        _caption2.font = VisualPrefabsHolder.Instance.BoldStandardFont;

        _image = transform.GetChild(0).GetComponent<Image>();
        // These read back the outlines just added above, one per caption.
        _outline1 = _caption1.GetComponent<Outline>();
        _outline2 = _caption2.GetComponent<Outline>();
        // Applied last, once every field it touches is assigned, so the item starts in the
        // unselected look.
        Selected = false;
    }

    #endregion //Private methods
}
