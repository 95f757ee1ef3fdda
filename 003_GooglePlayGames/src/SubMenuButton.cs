/*
 * Displays one SubButtonView in a radial menu and orders buttons by row, then by horizontal
 * position. View must be assigned before Start, which reads it whenever ButtonImage is set.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SubMenuButton : MonoBehaviour, IComparable<SubMenuButton>
{
    private RectTransform _rectTransform;
    [SerializeField]
    protected Image ButtonImage;
    [SerializeField]
    protected Button ActionButton;
    [SerializeField]
    protected Image RechargeImage;
    [SerializeField]
    protected Text CountText;

    public SubButtonView View
    {
        get;
        set;
    }

    public int RowInMenu
    {
        get;
        set;
    }

    protected void Awake()
    {
        _rectTransform = (RectTransform) transform;
    }

    public void Start()
    {
        if (ButtonImage != null) {
            ButtonImage.sprite = View.Image;
            // A progress of 0.3 fills 0.7 of the recharge overlay and leaves the button
            // non-interactive; only a negative progress wires the click.
            if (View.RechargeProgress >= 0) {
                ActionButton.interactable = false;
                RechargeImage.enabled = true;
                RechargeImage.fillAmount = 1 - View.RechargeProgress;
            } else {
                ActionButton.onClick.AddListener(OnClick);
            }
            // Only a positive count activates the label.
            if (View.Count > 0) {
                CountText.text = View.Count.ToString();
                CountText.gameObject.SetActive(true);
            }
        }
    }

    private void OnClick()
    {
        View.FireClickEvent();
    }

    public int CompareTo(SubMenuButton other)
    {
        int rowDelta = RowInMenu - other.RowInMenu;
        if (rowDelta != 0) {
            return rowDelta;
        }
        float thisXPos = _rectTransform.localPosition.x;
        float otherXPos = other._rectTransform.localPosition.x;
        // Buttons in the same row compare by the floored x difference. For example, a difference
        // of 0.4 floors to 0 and compares equal, while -0.4 floors to -1.
        return Mathf.FloorToInt(thisXPos - otherXPos);
    }
}
