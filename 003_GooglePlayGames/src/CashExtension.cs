using Transport.Messages.Common.User;

/// <summary>
/// Turns a price message into Cash (a missing currency becomes 0) and multiplies a price by a quantity.
/// </summary>
public static class CashExtension
{
    public static ICash Convert(this UserCashMessage price)
    {
        return new Cash(price.Talls.GetValueOrDefault(), price.Gold.GetValueOrDefault(), price.ArtCrystals.GetValueOrDefault(),
            price.Warrior.GetValueOrDefault(), price.Relicts.GetValueOrDefault(), price.Trophy.GetValueOrDefault());
    }

    public static ICash MultiplyQuantity(this ICash cash, int quantity)
    {
        return new Cash(cash.Talls * quantity, cash.Gold * quantity, cash.ArtCrystals * quantity,
            cash.Warrior * quantity, cash.Relicts * quantity, cash.Trophy * quantity);
    }

    public static ICash MultiplyQuantity(this UserCashMessage price, int quantity)
    {
        return price.Convert().MultiplyQuantity(quantity);
    }
}
