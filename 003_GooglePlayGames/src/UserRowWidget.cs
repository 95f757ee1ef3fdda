
/*
 * Renders one user row from a UserRowInfoMessage. Setting Data fills the login, level and class,
 * clan, VIP, dealer, rights and rank markers, or hides the row when Data is null. There are two
 * selection styles. Select and Deselect recolour the selection button's image, while SetSelection
 * recolours the row's own image for the grid.
 */
using Transport.Messages.Common.User;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UserRowWidget : ItemRenderer<UserRowInfoMessage>, IGridItemSelection
{
    private Color _notSelectedColor;
    private Color _defaultColor;

    #region serialize fields

    [SerializeField]
    protected Image ClanIconImage;

    [SerializeField]
    protected Text LoginText;

    [SerializeField]
    protected Text LevelText;

    [SerializeField]
    protected Image ClassImage;

    [SerializeField]
    protected Image PremiumImage;

    [SerializeField]
    protected Image RightsImage;

    [SerializeField]
    protected Image DealerImage;

    [SerializeField]
    protected Button SelectionButton;

    [SerializeField]
    protected Image OptionalRankImage;

    #endregion

    #region publics

    public Text OptionalRankText;

    #endregion

    #region privates

    private UserRowInfoMessage _data;

    #endregion

    #region interface

    #region mono

    public void Start()
    {
        if (SelectionButton != null)
        {
            SelectionButton.onClick.AddListener(FireItemClick);
        }
        // Captured once in Start, before any highlight, as the colour SetSelection restores.
        _defaultColor = GetComponent<Image>().color;

        if (OptionalRankImage != null)
        {
            OptionalRankImage.sprite = AtlasUtils.GetCharacterParam(ECharacterParamType.RANK);
        }
    }

    #endregion

    public override UserRowInfoMessage Data
    {
        get
        {
            return _data;
        }
        set
        {
            // Assigning the same non-null message again is ignored. Changes made inside that
            // message object therefore show only once a different instance is assigned. Assigning
            // null always hides the row.
            if (value != null && ReferenceEquals(_data, value))
            {
                return;
            }
            _data = value;
            if (_data != null)
            {
                gameObject.SetActive(true);
                RefreshClassIcon();
                LoginText.text = _data.Login;
                // For example, level 12 is shown as "[12]".
                LevelText.text = "[" + _data.Level + "]";
                RefreshClanIcon();

                // Vip is nullable, and only an explicit true shows the icon; null counts as false.
                if (_data.Vip == true)
                {
                    PremiumImage.sprite = AtlasUtils.GetUserRowIcon("VipIcon");
                }
                PremiumImage.gameObject.SetActive(_data.Vip == true);

                if (_data.Dealer != null)
                {
                    DealerImage.sprite = AtlasUtils.GetUserRowIcon("DialerIcon");
                }
                DealerImage.gameObject.SetActive(_data.Dealer != null);

                if (_data.RightsIcon != null)
                {
                    RightsImage.sprite = AtlasUtils.GetUserRowIcon(_data.RightsIcon);
                }
                RightsImage.gameObject.SetActive(_data.RightsIcon != null);

                if (OptionalRankText != null)
                {
                    if (_data.Rank != null)
                    {
                        OptionalRankText.text = _data.Rank.ToString();
                        OptionalRankText.enabled = true;
                    }
                    else
                    {
                        OptionalRankText.enabled = false;
                    }
                }

                if (SelectionButton != null)
                {
                    SelectionButton.enabled = true;
                }
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }

    private void RefreshClassIcon()
    {
        ClassImage.gameObject.SetActive(true);
        if (_data.ClassId != null)
        {
            ERPGClass classValue = (ERPGClass)_data.ClassId;
            ClassImage.sprite = AtlasUtils.GetSmallClassIcon(classValue);
        }
        // The GameObject stays active and only the Image is switched off, so a row without a class
        // hides just the icon.
        ClassImage.enabled = (_data.ClassId != null);
    }

    private void RefreshClanIcon()
    {
        // A named clan icon takes precedence over the packed code. ClanIconCodeMaker turns the
        // code into a sprite and can return null.
        if (_data.ClanIcon != null)
        {
            ClanIconImage.sprite = AtlasUtils.GetUserRowIcon(_data.ClanIcon);
        }
        else if (_data.ClanIconCode != null)
        {
            ClanIconImage.sprite = ClanIconCodeMaker.GetIcon((int)_data.ClanIconCode);
        }
        ClanIconImage.gameObject.SetActive((_data.ClanIcon != null) || _data.ClanIconCode != null);
    }

    #endregion

    public int Id
    {
        // Valid only while Data holds a message; with null data this throws.
        get { return _data.UserId; }
    }

    public Button SelectableButton
    {
        get
        {
            return SelectionButton;
        }
    }

    public void Select()
    {
        var component = SelectableButton.GetComponent<Image>();
        // The current colour is saved so Deselect can restore it. If Deselect runs before any
        // Select, it applies the default, transparent Color.
        _notSelectedColor = component.color;
        component.color = new Color(0.12f, 1f, 0f, 0.62f);
    }

    public void Deselect()
    {
        var component = SelectableButton.GetComponent<Image>();
        component.color = _notSelectedColor;
    }

    /// <summary>
    /// Вызывается прямо из грида. Единственный способ подсветить выделенный элемент
    /// </summary>
    /// <param name="selected"></param>
    public void SetSelection(bool selected)
    {
        GetComponent<Image>().color = selected ? Color.green : _defaultColor;
    }
}
