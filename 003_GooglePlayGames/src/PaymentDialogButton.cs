/*
 * Renders one purchase package in the payments dialog and reports clicks upward. Awake sets fixed
 * sprites and localized labels. Init fills the amount, price, bonus, action and popular markers
 * from a server button message and rebinds the click handler. For gold packages a click raises
 * OnPaymentButtonClickEvent directly. For talls and crystals it first opens a price confirmation
 * and raises the event, with the dialog type and the button's Id, only on OK.
 */
using System;
using Transport.Messages.Responses.Payments;
using UnityEngine;
using UnityEngine.UI;

public class PaymentDialogButton : MonoBehaviour
{
	public event OnPaymentButtonClick OnPaymentButtonClickEvent;

	[SerializeField]
	protected Text AmountText;
	[SerializeField]
	protected Image AmountCurrencyImage;
	[SerializeField]
	protected Text PriceText;
	[SerializeField]
	protected Image PriceCurrencyImage;
	[SerializeField]
	protected Transform Bonus;
	[SerializeField]
	protected Text BonusLabelText;
	[SerializeField]
	protected Text BonusText;
	[SerializeField]
	protected Image ActionWrapperImage;
	[SerializeField]
	protected Text ActionText;
	[SerializeField]
	protected Image Popular;
	[SerializeField]
	protected Image MarketingBuyImage;
	[SerializeField]
	protected Button Button;
	[SerializeField]
	protected Sprite ActionActionFonSprite;
	
	public void Awake()
	{
        Bonus.GetComponent<Image>().sprite = AtlasUtils.GetPaymentDialogSprite("bonusFlagFon");
        Popular.sprite = AtlasUtils.GetPaymentDialogSprite("bestSeller");
		ResourceStrings.LocalizeText(ActionText, "messages.paymentsystem.action");
		ResourceStrings.LocalizeText(BonusLabelText, "messages.paymentsystem.bonus");
	}

	public void Init(EPaymentDialogType dialogType, PaymentDialogButtonMessage button)
	{
		Id = button.ButtonId;
		MarketingBuyImage.sprite = AtlasUtils.GetPaymentDialogTopImage(dialogType, Id);
		// The #,0 format groups thousands with the current culture's separator and drops decimals,
		// e.g. 12500 as "12,500".
		AmountText.text = string.Format("{0:#,0}", button.Amount);

		switch(dialogType)
		{
			case EPaymentDialogType.DIALOG_TYPE_TALLS: 
				AmountCurrencyImage.sprite = AtlasUtils.GetCurrency(ECurrencyType.Talls);
				break;
			case EPaymentDialogType.DIALOG_TYPE_GOLD:
				AmountCurrencyImage.sprite = AtlasUtils.GetCurrency(ECurrencyType.Gold);
				break;
			case EPaymentDialogType.DIALOG_TYPE_CRYSTALS:
				AmountCurrencyImage.sprite = AtlasUtils.GetCurrency(ECurrencyType.Artcrystal);
				break;
		}

		// Talls and crystals are bought with gold, so the numeric price is shown left-aligned
		// beside a gold icon. Gold packages show the ready-made StrPrice string centered and hide
		// the icon.
		if(dialogType != EPaymentDialogType.DIALOG_TYPE_GOLD)
		{
			PriceText.alignment = TextAnchor.MiddleLeft;
			PriceText.text = button.Price.ToString();
			PriceCurrencyImage.sprite = AtlasUtils.GetCurrency(ECurrencyType.Gold);
			PriceCurrencyImage.gameObject.SetActive(true);
		}
		else
		{
			PriceText.text = button.StrPrice;
			PriceText.alignment = TextAnchor.MiddleCenter;
			PriceCurrencyImage.gameObject.SetActive(false);
		}

		if(button.Bonus != null)
		{
			BonusText.text = string.Format("+{0:#,0}", button.Bonus);
			BonusText.transform.parent.gameObject.SetActive(true);
			Bonus.gameObject.SetActive(true);
		}
		else
			Bonus.gameObject.SetActive(false);
		bool isAction = button.Action.HasValue;
		if (isAction) 
		{
			ActionWrapperImage.sprite = ActionActionFonSprite;
		}
		// Action packages get the action background sprite and a dark red tint; others get a
		// translucent white tint.
		ActionWrapperImage.color = isAction? new Color32(124, 45, 51, 194) : new Color32(255, 255, 255, 194);
		ActionText.gameObject.SetActive(isAction);
		Popular.gameObject.SetActive(button.Popular != null);

		// Clearing listeners first keeps repeated Init calls from stacking handlers, which would
		// raise the event several times per click.
		Button.onClick.RemoveAllListeners();
		Button.onClick.AddListener(() =>
		{
			if (dialogType != EPaymentDialogType.DIALOG_TYPE_GOLD)
			{
				string confirmTitle = dialogType == EPaymentDialogType.DIALOG_TYPE_TALLS ?
					"messages.paymentsystem.confirm.talls.caption" : "messages.paymentsystem.confirm.crystals.caption";
				string confirmMessage = dialogType == EPaymentDialogType.DIALOG_TYPE_TALLS ?
					"messages.paymentsystem.confirm.talls.message" : "messages.paymentsystem.confirm.crystals.message";

				// The price goes into the second Cash slot, the one UpdateByPriceMessage fills
				// from Gold, so the confirmation shows it as a gold cost. A missing price becomes
				// 0.
				ICash cashMessage = new Cash(0, button.Price.GetValueOrDefault(), 0, 0, 0, 0);
					
				DialogFactory.ShowPriceConfirmMessageBox(confirmTitle, AtlasUtils.GetMessageBoxIcon(EMessageBoxIcon.PAYMENT), result =>
				{
					if (result == EMessageBoxResult.MB_OK)
						FirePaymentButtonClickEvent(dialogType, Id);
				}, cashMessage, confirmMessage, button.Amount);
			}
			else FirePaymentButtonClickEvent(dialogType, Id);
		});
	}

	/// <summary>
	/// Set from the server's ButtonId in Init. The click handler reads it when clicked, so it
	/// reflects the latest Init.
	/// </summary>
	public int Id { get; private set; }

	protected virtual void FirePaymentButtonClickEvent(EPaymentDialogType paymentdialogtype, int buttonid)
	{
		var handler = OnPaymentButtonClickEvent;
		if (handler != null) handler(paymentdialogtype, buttonid);
	}
}
