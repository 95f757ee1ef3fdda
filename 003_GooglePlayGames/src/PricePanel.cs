/*
 * Lays out a row of DialogPrice entries under this transform, one per currency with a non-zero
 * amount. Currency entries are created on first need and kept in a dictionary by currency; later
 * calls only update, show or hide them. InitializeAsActionCost instead clears all children and
 * builds fresh mana, stamina and expower entries.
 */
using System.Collections.Generic;
using Transport.Messages.Common.User;
using Transport.Messages.Responses.System;
using UnityEngine;

public class PricePanel : MonoBehaviour
{
    [SerializeField]
	protected GameObject DialogPricePrefab;

    /// <summary>
    /// Holds one entry per currency, created lazily. A stored entry that compares equal to null is
    /// skipped rather than recreated.
    /// </summary>
    private readonly IDictionary<ECurrencyType, DialogPrice> _createdDialogPrices = new Dictionary<ECurrencyType, DialogPrice>();

    /// <summary>
    /// Null and zero amounts are not shown. Mathf.Approximately lets tiny float errors count as
    /// zero.
    /// </summary>
    public static bool NeedShowPrice(float? price)
    {
        return price.HasValue && !Mathf.Approximately(price.Value, 0f);
    }

    public void UpdatePrice(float? talls, float? gold, int? artCrystals, float? warrior, int? trophy, int? relicts)
    {
        // Single | rather than || makes every holder run, so each currency is shown or hidden.
        // With ||, the first visible currency would skip the rest.
        bool hasNoneValue = UpdatePriceHolder(ECurrencyType.Talls, talls) | 
                            UpdatePriceHolder(ECurrencyType.Gold, gold) | 
                            UpdatePriceHolder(ECurrencyType.Artcrystal, artCrystals) | 
                            UpdatePriceHolder(ECurrencyType.Warrior, warrior) |
                            UpdatePriceHolder(ECurrencyType.Trophy, trophy) |
                            UpdatePriceHolder(ECurrencyType.Relict, relicts);

        // When nothing is priced, a Talls entry with 0 is shown so the panel is not empty.
        if (!hasNoneValue)
        {
            UpdateDialogPricePanel(ECurrencyType.Talls, 0);
        }
    }

    private bool UpdatePriceHolder(ECurrencyType type, float? value)
    {
        var needShowPrice = NeedShowPrice(value);
        if (needShowPrice)
        {
            UpdateDialogPricePanel(type, value.Value);
        }
        else
        {
            HideDialogPricePanel(type);
        }

        return needShowPrice;
    }

    /// <summary>
    /// Int amounts are checked through the float NeedShowPrice but displayed through the int path,
    /// so they skip float formatting.
    /// </summary>
    private bool UpdatePriceHolder(ECurrencyType type, int? value)
    {
        var needShowPrice = NeedShowPrice(value);
        if (needShowPrice)
        {
            UpdateDialogPricePanel(type, value.Value);
        }
        else
        {
            HideDialogPricePanel(type);
        }

        return needShowPrice;
    }

    private void HideDialogPricePanel(ECurrencyType type)
    {
		DialogPrice dialogPrice;

		if (_createdDialogPrices.TryGetValue(type, out dialogPrice) && dialogPrice != null)
		{
            Unity3DHelper.SetActive(dialogPrice, false);
		}
	}

	public void UpdatePrice(UserCashMessage message)
	{
		UpdatePrice(message.Talls, message.Gold, message.ArtCrystals, message.Warrior, message.Trophy, message.Relicts);
	}

	public void UpdatePrice(ICash message)
	{
		UpdatePrice(message.Talls, message.Gold, message.ArtCrystals, message.Warrior, message.Trophy, message.Relicts);
	}

	private DialogPrice CreateDialogPricePanel()
	{
		GameObject dialogPriceGo = Instantiate(DialogPricePrefab);
		dialogPriceGo.transform.SetParent(transform, false);

		return dialogPriceGo.GetComponent<DialogPrice>();
	}

    private void UpdateDialogPricePanel(ECurrencyType currencyType, int value)
    {
		DialogPrice dialogPrice;

		if (_createdDialogPrices.TryGetValue(currencyType, out dialogPrice))
		{
			if (dialogPrice != null)
			{
				dialogPrice.UpdateValue(value);
				Unity3DHelper.SetActive(dialogPrice, true);
			}
		}
		else
		{
			// First use of this currency: create the entry, remember it, and fully initialize it,
			// including the currency hint.
			dialogPrice = CreateDialogPricePanel();
			_createdDialogPrices[currencyType] = dialogPrice;

			dialogPrice.Initialize(currencyType, value, true);
		}
    }

	private void UpdateDialogPricePanel(ECurrencyType currencyType, float value)
	{
		DialogPrice dialogPrice;

		if (_createdDialogPrices.TryGetValue(currencyType, out dialogPrice))
		{
			if (dialogPrice != null)
			{
				dialogPrice.UpdateValue(value);
				Unity3DHelper.SetActive(dialogPrice, true);
			}
		}
		else
		{
			dialogPrice = CreateDialogPricePanel();
			_createdDialogPrices[currencyType] = dialogPrice;

			dialogPrice.Initialize(currencyType, value, true);
		}
	}

	public void InitializeAsActionCost(int? manaCost, int? staminaCost, int? expowerCost, Color32? color = null)
	{
		// Action costs are rebuilt from scratch on each call, so no entries linger from earlier
		// calls.
		Unity3DHelper.RemoveChildren(transform);

		// Only non-null, non-zero costs get an entry.
		if (manaCost != null && (manaCost != 0 || manaCost == null))
		{
			var dialogPriceM = CreateDialogPricePanel();
			dialogPriceM.InitializeAsManaCost(manaCost.Value, color);
		}

		if (staminaCost != null && (staminaCost != 0 || staminaCost == null))
		{
			var dialogPriceS = CreateDialogPricePanel();
			dialogPriceS.InitializeAsStaminaCost(staminaCost.Value, color);
		}

        if (expowerCost != null && (expowerCost != 0 || expowerCost == null))
        {
            var dialogPriceS = CreateDialogPricePanel();
            dialogPriceS.InitializeAsExpowerCost(expowerCost.Value, color);
        }
	}
}
