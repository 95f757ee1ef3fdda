/*
 * Wraps one market proposal message together with its item description for list display.
 * Properties read straight through to the message. Setting Quantity writes into that same message
 * object and raises OnRefresh so listeners can redraw. FireBuyEvent raises OnBuy, and CompareTo
 * orders proposals by price, then quantity.
 */
using System;
using UnityEngine;
using Transport.Messages.Common.User;
using Transport.Messages.Responses.Things.Market;

public class MarketProposalListItemDTO : IComparable<MarketProposalListItemDTO>
{
    private readonly ProposalsResponceResponseItemMessage _message;
    private readonly IGeneralThingInfoDescription _thingDescription;

    public MarketProposalListItemDTO(IGeneralThingInfoDescription thingDescription,
        ProposalsResponceResponseItemMessage message)
    {
        _thingDescription = thingDescription;
        _message = message;
    }

    public int MarketContentId
    {
        get { return _message.MarketContentId; }
    }

    public UserCashMessage Price
    {
        get { return _message.Price; }
    }

    public int Quantity
    {
        get { return _message.Quantity; }
        set
        {
            _message.Quantity = value;
            FireRefresh();
        }
    }

    public int SellerId
    {
        get { return _message.SellerId; }
    }

    public string SellerLogin
    {
        get { return _message.SellerLogin; }
    }

    public bool SingleSlot
    {
        get { return _message.SingleSlot; }
    }

    public int? Wear
    {
        get { return _message.Wear; }
    }

    public IGeneralThingInfoDescription ThingDescription
    {
        get { return _thingDescription; }
    }

    public event Action OnBuy;
    public event Action OnRefresh;

    public void FireBuyEvent()
    {
        if (OnBuy != null)
            OnBuy();
    }

    /// <summary>
    /// Compares gold first; talls are compared only when the gold difference is approximately zero,
    /// and missing amounts count as zero. Equal prices fall back to the quantity difference.
    /// Examples: gold 5 vs 3 gives 1; equal gold with talls 10 vs 20 gives -1; equal prices with
    /// quantities 3 vs 5 give -2.
    /// </summary>
    public int CompareTo(MarketProposalListItemDTO other)
    {
        float result = Price.Gold.GetValueOrDefault() - other.Price.Gold.GetValueOrDefault();
        if (Mathf.Approximately(result, 0))
            result = Price.Talls.GetValueOrDefault() - other.Price.Talls.GetValueOrDefault();
        if (result > 0)
            return 1;
        if (result < 0)
            return -1;
        return Quantity - other.Quantity;
    }

    protected virtual void FireRefresh()
    {
        if (OnRefresh != null)
            OnRefresh();
    }
}
