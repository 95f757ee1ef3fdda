/*
 * Base renderer for a single shop item. Derived classes draw the item in UpdateView, and this
 * class handles binding. Assigning Data moves the refresh subscription to the new item, redraws it
 * and shows or hides the whole object. Later refresh events update only the icon counter. Derived
 * views fill fixed pools of description and price controls, and each pass shares one bool array
 * recording which controls were taken. SetActive is then called with that array so that only the
 * taken controls stay visible.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public abstract class AbstractShopItemRenderer<T> : ItemRenderer<T>
     where T : ITabContentItem
{
    [SerializeField] protected Text NameLabel;
    [SerializeField] protected InteractiveIcon Icon;
    [SerializeField] protected DialogPrice Price1;
    [SerializeField] protected DialogPrice Price2;
    [SerializeField] protected DialogPrice Price3;
    [SerializeField] protected Button PanelButton;

    [SerializeField] protected Text DescriptionText1;
    [SerializeField] protected Text DescriptionText2;
    [SerializeField] protected Text DescriptionText3;
    [SerializeField] protected Text StringDescriptionText;
    [SerializeField] protected GameObject PriceWrapper;

    private IList<DialogPrice> _pricesControls;
    protected Color32 DefaultTextColor;
    protected IList<Text> DescriptionTextControls;

    /// <summary>
    /// The default colour is read here, before ShowText can recolour DescriptionText1. The object
    /// starts hidden until an item is bound.
    /// </summary>
    protected virtual void Awake()
    {
        DefaultTextColor = DescriptionText1.color;

        _pricesControls = new List<DialogPrice>
        {
            Price1, Price2, Price3
        };

        DescriptionTextControls = new List<Text>
        {
            DescriptionText1, DescriptionText2, DescriptionText3
        };

        gameObject.SetActive(false);
        //Устанавливает обработчик событий на нажатие на кнопку панели товара
        PanelButton.onClick.AddListener(() =>
        {
            // Clicks on an unbound renderer raise nothing.
            if (Data != null)
            {
                FireItemClick();
            }
        });
    }

    private T _data;
    public override T Data
    {
        get { return _data; }
        set
        {
            // Reassigning the same non-null item returns early, so the refresh handler is never
            // subscribed twice. Assigning null always runs through and hides the view.
            if (value != null && ReferenceEquals(_data, value)) return;

            // Unsubscribing before the swap stops the old item's refresh events from reaching this
            // renderer.
            if (_data != null)
            {
                _data.OnRefresh -= OnItemRefresh;
            }

            _data = value;

            if (_data != null)
            {
                UpdateView(_data);
                _data.OnRefresh += OnItemRefresh;
                gameObject.SetActive(true);
            }
            else
            {
                gameObject.SetActive(false);
                Icon.Clear();
            }
        }
    }

    /// <summary>
    /// Only the counter follows Quantity here. Other fields keep what UpdateView drew until a
    /// different item is assigned.
    /// </summary>
    private void OnItemRefresh()
    {
        if (_data != null)
        {
            Icon.SetCounter(_data.Quantity, false);
        }
    }

    protected abstract void UpdateView(T data);

    /// <summary>
    /// Text goes into a control taken through the shared flags, using the can't-use colour when
    /// indicate is set and the colour from Awake otherwise. If no control is returned, the text is
    /// dropped.
    /// </summary>
    protected void ShowText(bool needShow, ref bool[] usedDescriptionTextFields, string value, bool indicate)
    {
        if (needShow)
        {
            var descriptionText = Unity3DHelper.GetUnusedComponent<Text>(DescriptionTextControls, ref usedDescriptionTextFields);
            if (descriptionText != null)
            {
                descriptionText.text = value;
                descriptionText.color = indicate ? ColorConsts.IndicateAsCantUseColor : DefaultTextColor;
            }
        }
    }

    /// <summary>
    /// Loops over used.Length entries, so components needs at least that many items. Only controls
    /// whose state differs are toggled.
    /// </summary>
    protected void SetActive<TK>(IList<TK> components, bool[] used)
        where TK : Component
    {
        for (int i = 1, length = used.Length; i <= length; i++)
        {
            var gameObject = components[i - 1].gameObject;
            if (gameObject.activeSelf != used[i - 1])
            {
                gameObject.SetActive(used[i - 1]);
            }
        }
    }

    private void SetPrice(ECurrencyType currencyType, int? value, ref bool[] usedFields)
    {
        // Null and zero amounts add no price line.
        if (value != null && value != 0)
        {
            var price = Unity3DHelper.GetUnusedComponent<DialogPrice>(_pricesControls, ref usedFields);
            if (price != null)
            {
                price.Initialize(currencyType, (int)value, true);
            }
        }
    }

    private void SetPrice(ECurrencyType currencyType, float? value, ref bool[] usedFields)
    {
        // Amounts below 0.001 in absolute value, such as 0.0004, count as zero.
        if (value != null && System.Math.Abs((float)value) >= 0.001f)
        {
            var price = Unity3DHelper.GetUnusedComponent<DialogPrice>(_pricesControls, ref usedFields);
            if (price != null)
            {
                price.Initialize(currencyType, (float)value, true);
            }
        }
    }

    /// <summary>
    /// The fixed currency order decides which price control each amount lands in. A null message
    /// leaves the controls untouched and only hides PriceWrapper.
    /// </summary>
    protected void ShowThingPrice(Transport.Messages.Common.User.UserCashMessage priceMessage)
    {
        if (priceMessage != null)
        {
            var usedFields = new bool[_pricesControls.Count];

            SetPrice(ECurrencyType.Talls, priceMessage.Talls, ref usedFields);
            SetPrice(ECurrencyType.Gold, priceMessage.Gold, ref usedFields);
            SetPrice(ECurrencyType.Artcrystal, priceMessage.ArtCrystals, ref usedFields);
            SetPrice(ECurrencyType.Warrior, priceMessage.Warrior, ref usedFields);
            SetPrice(ECurrencyType.Relict, priceMessage.Relicts, ref usedFields);
            SetPrice(ECurrencyType.Trophy, priceMessage.Trophy, ref usedFields);

            SetActive(_pricesControls, usedFields);
        }

        if (PriceWrapper != null)
        {
            Unity3DHelper.SetActive(PriceWrapper, priceMessage != null);
        }
    }
}
