/*
 * A confirm box with a price panel. The cost caption is localized during initialization, and
 * subclasses call UpdatePrice to show an amount, which also makes that caption visible.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class BasePriceConfirmMessageBox<TParams> : BaseConfirmMessageBox<TParams> where TParams : MessageBoxShowDialogParams
{
    [SerializeField] protected PricePanel PricePanel;

    [SerializeField] protected Text PriceCaptionText;

    protected override void InitializeDialog(TParams dialogParams)
    {
        base.InitializeDialog(dialogParams);

        ResourceStrings.LocalizeText(PriceCaptionText,"messages.confirmsprice.common.currency_caption.cost");
    }

    protected void UpdatePrice(ICash cash)
    {
        PricePanel.UpdatePrice(cash);

        Unity3DHelper.SetActive(PriceCaptionText,true);
    }
}
