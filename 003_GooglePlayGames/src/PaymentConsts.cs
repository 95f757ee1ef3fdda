/*
 * Payment constants: the client type is fixed at compile time to the Play Market value, and
 * product ids are listed for each store.
 */
using System;

using UnityEngine;

public class PaymentConsts
{
    //устанавливаем плеймаркет тип клиента для покупок в проекте для валюты - Золото и Рубины
    public const EPaymentClientType CurrentPaymentClientType = EPaymentClientType.PLAY_MARKET;
    
    /// <summary>
    /// The four gold SKUs are this prefix plus 1 to 4, so SKU_GOLD_n_ITEM equals the template
    /// followed by n.
    /// </summary>
    public const String SKU_GOLD_TEMPLATE_ITEM = "sku_gold_button_";
    public const String SKU_GOLD_1_ITEM = "sku_gold_button_1";
    public const String SKU_GOLD_2_ITEM = "sku_gold_button_2";
    public const String SKU_GOLD_3_ITEM = "sku_gold_button_3";
    public const String SKU_GOLD_4_ITEM = "sku_gold_button_4";

    /// <summary>
    /// Google Play ids are exactly the gold SKU strings; the App Store ids below use a different
    /// prefix without "gold".
    /// </summary>
    public const String GOOGLE_PLAY_INAPP_1 = "sku_gold_button_1";
    public const String GOOGLE_PLAY_INAPP_2 = "sku_gold_button_2";
    public const String GOOGLE_PLAY_INAPP_3 = "sku_gold_button_3";
    public const String GOOGLE_PLAY_INAPP_4 = "sku_gold_button_4";

    public const String APPLE_APP_STORE_INAPP_1 = "sku_button_1";
    public const String APPLE_APP_STORE_INAPP_2 = "sku_button_2";
    public const String APPLE_APP_STORE_INAPP_3 = "sku_button_3";
    public const String APPLE_APP_STORE_INAPP_4 = "sku_button_4";
}
