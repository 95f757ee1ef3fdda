/*
 * Keeps one price widget per currency under this panel, in step with the user's cash. Start
 * resolves IUserData, subscribes OnCashChanged and runs it once, and every cash change
 * re-initializes all the widgets. GetOrCreateCurrencyPanel caches widgets by currency type, so
 * each prefab copy is created once and reused.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// Панель с кошельком пользователя (отображение текущих валют, которыми он владеет)
/// </summary>
public class UserCurrencyPanel : MonoBehaviour 
{
    private IUserData _userData;

    [SerializeField]
    protected GameObject CurrencyPrefab;

    /// <summary>
    /// Entries are added on first need and are never removed.
    /// </summary>
    private readonly IDictionary<ECurrencyType, DialogPrice> _currencyPanels = new Dictionary<ECurrencyType, DialogPrice>();

    protected void Start()
    {
        _userData = DependencyContainer.GetContainer().Resolve<IUserData>();
        
        // Subscribe to famous events when data in UserInfo changed
        _userData.Cash.UserCashChangedEvent += OnCashChanged;

        OnCashChanged();
    }

    protected void OnDestroy()
    {
        // Unsubscribe from famous events
        _userData.Cash.UserCashChangedEvent -= OnCashChanged;
    }

    private void OnCashChanged()
    {
        // Talls and Gold always get a widget. The other four currencies get one only once their
        // nullable amount has a value.
        var talls = GetOrCreateCurrencyPanel(ECurrencyType.Talls, true);
        talls.Initialize(ECurrencyType.Talls, _userData.Cash.Talls, false);

        var gold = GetOrCreateCurrencyPanel(ECurrencyType.Gold, true);
        gold.Initialize(ECurrencyType.Gold, _userData.Cash.Gold, false);

        // Once created, the widget is returned from the cache even if the amount later becomes
        // null, and it then shows 0 through the ?? 0 fallback.
        var artCrystal = GetOrCreateCurrencyPanel(ECurrencyType.Artcrystal, _userData.Cash.ArtCrystals != null);
        if (artCrystal != null)
        {
            artCrystal.Initialize(ECurrencyType.Artcrystal, _userData.Cash.ArtCrystals ?? 0, false);
        }

        var relicts = GetOrCreateCurrencyPanel(ECurrencyType.Relict, _userData.Cash.Relicts != null);
        if (relicts != null)
        {
            // The last Initialize argument is true for Relict, Warrior and Trophy, and false for
            // Talls, Gold and Artcrystal.
            relicts.Initialize(ECurrencyType.Relict, _userData.Cash.Relicts ?? 0, true);
        }

        var warrior = GetOrCreateCurrencyPanel(ECurrencyType.Warrior, _userData.Cash.Warrior != null);
        if (warrior != null)
        {
            warrior.Initialize(ECurrencyType.Warrior, _userData.Cash.Warrior ?? 0, true);
        }

        var trophy = GetOrCreateCurrencyPanel(ECurrencyType.Trophy, _userData.Cash.Trophy != null);
        if (trophy != null)
        {
            trophy.Initialize(ECurrencyType.Trophy, _userData.Cash.Trophy ?? 0, true);
        }
    }

    private DialogPrice GetOrCreateCurrencyPanel(ECurrencyType type, bool canCreate)
    {
        if (!_currencyPanels.ContainsKey(type))
        {
            if (canCreate)
            {
                var currencyPanel = Instantiate(CurrencyPrefab);
                // Only the Artcrystal, Gold and Talls widgets become buttons. Each click resolves
                // PaymentDialogController at that moment and starts a purchase of the currency
                // captured for that widget, doing nothing if no controller is resolved.
                if (type == ECurrencyType.Artcrystal || type == ECurrencyType.Gold || type == ECurrencyType.Talls)
                {
                    var btn = currencyPanel.AddComponent<Button>();
                    btn.onClick.AddListener(() =>
                    {
                        var paymentDialogController = DependencyContainer.ResolveController<PaymentDialogController>();
                        if (paymentDialogController != null)
                        {
                            paymentDialogController.BeginPurchase(type);
                        }
                    });
                }

                // Passing false keeps the prefab's local layout under this panel. New children are
                // appended, so sibling order follows creation order: Talls, then Gold, then the
                // others as they first appear.
                currencyPanel.transform.SetParent(transform, false);

                // The prefab must carry a TopPanelDialogPrice component. Without it, null is
                // cached here and the caller's Initialize call fails.
                DialogPrice dlgCurrencyPrice = currencyPanel.GetComponent<TopPanelDialogPrice>();
                _currencyPanels.Add(type, dlgCurrencyPrice);
                return dlgCurrencyPrice;
            }
            return null;
        }

        return _currencyPanels[type];
    }
}
