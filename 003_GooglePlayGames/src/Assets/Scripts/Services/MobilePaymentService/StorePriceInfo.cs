/*
 * Read-only record of one store product's SKU, its price and its currency code, all as strings.
 * MobilePaymentService.RefreshPrices builds it from the store inventory. The one settable member
 * is an optional US-cent price used for analytics.
 */
namespace Assets.Scripts.Services.MobilePaymentService
{
    public class StorePriceInfo
    {
        private readonly string _sku;
        private readonly string _currencyCode;
        private readonly string _priceValue;

        public StorePriceInfo(string sku, string priceValue, string currencyCode)
        {
            _sku = sku;
            _priceValue = priceValue;
            _currencyCode = currencyCode;
        }

        public string CurrencyCode
        {
            get { return _currencyCode; }
        }

        public string PriceValue
        {
            get { return _priceValue; }
        }

        public string Sku
        {
            get { return _sku; }
        }

        /// <summary>
        /// Null means Purchase sends no analytics event. When it is set, Purchase casts it to int
        /// and reports it in USD.
        /// </summary>
        public int? PriceInUsdCentsForAnalytics { get; set; }
    }
}
