/*
 * Renders one inventory cell: the thing image through a SingleImageLoader, a rarity-coloured
 * frame, a white or red usability mask and a quantity label. The Data setter moves the OnRefresh
 * subscription from the old item to the new one, so later changes to quantity or usability redraw
 * the cell in place. The image is reloaded only when the picture differs, and assigning null
 * clears every part of the cell.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class InventoryThingItemRenderer : ItemRenderer<InventoryThingTabContentDto>
{
    #region Properties
    [SerializeField]
    protected Image ThingImage;

    [SerializeField]
    protected Button Button;

    [SerializeField]
    protected Text CountText;

    [SerializeField]
    protected Image RarityFrameImage;

    [SerializeField]
    protected Image CantUseMask;
    #endregion

    private SingleImageLoader _singleImageLoader;
    private InventoryThingTabContentDto _data;
    #region Unity methods
    public void Awake()
    {
        // Hidden until the loader supplies a sprite.
        ThingImage.enabled = false;

        if (_singleImageLoader == null)
        {
            _singleImageLoader = new SingleImageLoader(ThingImage);
        }

        if (Button != null)
        {
            Button.onClick.AddListener(FireItemClick);
        }
    }

    public virtual void OnDestroy()
    {
        _singleImageLoader.Dispose();
    }
    #endregion

    public override InventoryThingTabContentDto Data
    {
        get
        {
            return _data;
        }
        set
        {
            // Assigning the same instance does nothing, which avoids a double OnRefresh
            // subscription.
            if (ReferenceEquals(_data, value))
            {
                return;
            }

            bool itemChanged = true;
            if (_data != null)
            {
                // Unsubscribes so the previous item no longer redraws this reused renderer.
                _data.OnRefresh -= OnItemRefresh;
                
                if (value != null)
                {
                    if (ThingImage != null)
                    {
                        // The image is reused only when a sprite is already shown and both items
                        // have the same Image value. When there was no previous item, itemChanged
                        // stays true and the image loads.
                        itemChanged = ThingImage.sprite == null || _data.Image != value.Image;
                        if (itemChanged)
                        {
                            ThingImage.sprite = null;
                            ThingImage.enabled = false;
                        }
                    }
                }
            }

            _data = value;

            if (_data != null)
            {
                if (RarityFrameImage != null)
                {
                    RarityFrameImage.color = ThingsHelper.GetFrameColorByRarity(_data.Rarity);
                    RarityFrameImage.enabled = true;
                }

                RefreshCantUseMask();

                _data.OnRefresh += OnItemRefresh;
                if (itemChanged)
                {
                    // The loader is also created here because the setter may run before Awake.
                    if (_singleImageLoader == null)
                    {
                        _singleImageLoader = new SingleImageLoader(ThingImage);
                    }
                    _singleImageLoader.LoadThingImage(Data.Image);
                }

                if (Button != null)
                {
                    Button.enabled = true;
                }

                RefreshQuantity();
            }
            else
            {
                if (ThingImage != null)
                {
                    ThingImage.sprite = null;
                    ThingImage.enabled = false;
                }

                if (RarityFrameImage != null)
                {
                    RarityFrameImage.enabled = false;

                    if (CantUseMask != null)
                    {
                        CantUseMask.color = Color.white;
                    }
                }

                if (Button != null)
                {
                    Button.enabled = false;
                }

                if (_singleImageLoader != null)
                {
                    _singleImageLoader.Clear();
                }

                if (CountText != null)
                {
                    CountText.text = String.Empty;
                }
            }


        }
    }

    #region Private methods
    private void RefreshCantUseMask()
    {
        if (CantUseMask != null)
        {
            if (_data != null)
            {
                // CanUse 0 shows white; any other value shows red.
                CantUseMask.color = _data.CanUse == 0 ? Color.white : Color.red;
            }
            else
            {
                CantUseMask.color = Color.white;
            }
        }
    }

    private void OnItemRefresh()
    {
        RefreshQuantity();
        RefreshCantUseMask();
    }

    private void RefreshQuantity()
    {
        if (CountText != null)
        {
            // Counts of 1 or less hide the label; a count of 3 shows "3".
            if (_data != null && _data.Quantity > 1)
            {
                CountText.text = _data.Quantity.ToString();
                CountText.gameObject.SetActive(true);
            }
            else
            {
                CountText.gameObject.SetActive(false);
            }
        }
    }
    #endregion
}
