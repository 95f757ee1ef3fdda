/*
 * Drives the spell book tab, which lists the white, black and astral spell schools and dodges
 * under four selection buttons. Selecting a button shows its cached list or, on the first
 * selection, requests it from the server. The response becomes DTOs sorted by localized name,
 * cached per button and shown only if that button is still selected. Clicking an entry opens a
 * spell or dodge hint through the shared hint resolver context; the resolver subscribes to that
 * context in its constructor and unsubscribes in DestroyPanel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UserMenuSpellBookPanelContentResolver : BasePanelContentResolver<UserMenuController.ETabs> {
    /// <summary>
    /// Keyed by selection button; each list is replaced by the latest response and is not cleared
    /// on deactivation, so later selections reuse it without a request.
    /// </summary>
    private readonly IDictionary<EUserMenuSpellBookSelectionButton, IList<UserMenuSpellBookPanelContentDto>>
        _cache = new Dictionary<EUserMenuSpellBookSelectionButton, IList<UserMenuSpellBookPanelContentDto>>();

    private readonly HintResolverContext _hintResolverContext;
    private UserMenuSpellBookPanelContent _panelContent;

    public UserMenuSpellBookPanelContentResolver(HintResolverContext hintResolverContext) {
        _hintResolverContext = hintResolverContext;
        // This subscription lasts for the resolver's life and is undone only in DestroyPanel.
        _hintResolverContext.OnThingHintActionSuccess += OnActionHintSuccess;
    }

    /// <summary>
    /// Empty handler: spell book content does not react to hint action success.
    /// </summary>
    private void OnActionHintSuccess(Transport.Messages.Responses.Things.Actions.ThingContextActionResponseMessage thingContextActionResponse) {
    }

    public enum EUserMenuSpellBookSelectionButton {
        SPELL_SCHOOL_WHITE = 1,
        SPELL_SCHOOL_BLACK = 2,
        SPELL_SCHOOL_ASTRAL = 3,
        DODGES = 4
    }

    public override bool InternalActivatePanel(IPanelContentWindowController parentController, StandardContentWindowPanel mainPanel, UserMenuController.ETabs activateSelector) {
        if (activateSelector == UserMenuController.ETabs.SpellBook) {
            NetworkConnection.Instance.AddMessageListener(ResponseConsts.USER_SPELLBOOK_DODGES_LIST_RESPONSE, OnUserSpellbookDodgesListResponse);
            GameObject panelObject = UnityEngine.Object.Instantiate(VisualPrefabsHolder.Instance.UserMenuSpellBookPanelContentPrefab);
            _panelContent = panelObject.GetComponent<UserMenuSpellBookPanelContent>();
            mainPanel.AddPanelContent(_panelContent);
            _panelContent.OnSelectedButton += PanelContentOnSelectedButton;
            _panelContent.OnItemClickEvent += OnItemClick;
            // Events are hooked before CurrentButton is set, so a selection event raised by that
            // assignment reaches PanelContentOnSelectedButton; the white school is the initial
            // button.
            _panelContent.CurrentButton = EUserMenuSpellBookSelectionButton.SPELL_SCHOOL_WHITE;
            LayoutElement layoutElement = mainPanel.GetComponent<LayoutElement>();
            layoutElement.flexibleWidth = 1;
            return true;
        }
        return false;
    }

    public override bool InternalDeactivatePanel(IPanelContentWindowController parentController, StandardContentWindowPanel mainPanel, UserMenuController.ETabs deactivateSelector, bool panelWillBeDestroyed) {
        // Runs on destruction or when another tab is selected; the listener and panel events are
        // removed before the content is cleared, and the cache stays filled.
        if (panelWillBeDestroyed || deactivateSelector != UserMenuController.ETabs.SpellBook) {
            NetworkConnection.Instance.RemoveMessageListener(ResponseConsts.USER_SPELLBOOK_DODGES_LIST_RESPONSE, OnUserSpellbookDodgesListResponse);
            _panelContent.OnSelectedButton -= PanelContentOnSelectedButton;
            _panelContent.OnItemClickEvent -= OnItemClick;
            mainPanel.ClearContent();
            _panelContent = null;
            return true;
        }
        return false;
    }

    private void OnUserSpellbookDodgesListResponse(object msg) {
        Transport.Messages.Responses.User.UserSpellbookDodgesListResponseMessage message =
            (Transport.Messages.Responses.User.UserSpellbookDodgesListResponseMessage) msg;
        List<UserMenuSpellBookPanelContentDto> result = new List<UserMenuSpellBookPanelContentDto>();
        // The response's selector names the button its items belong to, for example 4 for DODGES.
        EUserMenuSpellBookSelectionButton contentType = (EUserMenuSpellBookSelectionButton) message.Selector;
        foreach (Transport.Messages.Common.List.ThreeIntMessage threeIntMessage in message.Items) {
            // For dodges Value3 is the sub id and CanUse is 0; for spells Value3 is CanUse and the
            // sub id is 0. Example: DODGES item (7, 2, 15) gives id 7, rarity cast from 2, sub id
            // 15 and name key dodges.dodge15.name; white-school item (12, 3, 1) gives id 12,
            // CanUse 1 and name key spells.spell12.name.
            UserMenuSpellBookPanelContentDto dto = contentType ==
                                                   EUserMenuSpellBookSelectionButton.DODGES
                ? new UserMenuSpellBookPanelContentDto(contentType, threeIntMessage.Value1,
                    (EThingRarity) threeIntMessage.Value2, 0, threeIntMessage.Value3)
                : new UserMenuSpellBookPanelContentDto(contentType, threeIntMessage.Value1,
                    (EThingRarity) threeIntMessage.Value2, threeIntMessage.Value3, 0);
            result.Add(dto);
        }
        // Sorts with the DTO's CompareTo, an ordinal comparison of names.
        result.Sort();
        _cache[contentType] = result;
        // UpdateView shows the list only if its button is still current; otherwise the list just
        // waits in the cache.
        UpdateView(contentType, result);
    }

    private void PanelContentOnSelectedButton(EUserMenuSpellBookSelectionButton userMenuSpellBookSelectionButton) {
        IList<UserMenuSpellBookPanelContentDto> value;
        // A cached list is shown at once and no request is sent; the first selection of a button
        // sends the button's int value as the list selector.
        if (_cache.TryGetValue(userMenuSpellBookSelectionButton, out value)) {
            UpdateView(userMenuSpellBookSelectionButton, value);
            return;
        }
        NetworkConnection.Instance.SendRequest(
            new UserSpellbookDodgesListRequest((int) userMenuSpellBookSelectionButton));
    }

    private void UpdateView(EUserMenuSpellBookSelectionButton userMenuSpellBookSelectionButton,
        IList<UserMenuSpellBookPanelContentDto> list) {
        // Skips the update after deactivation, when the content is null, or when the list belongs
        // to a button other than the current one.
        if (null != _panelContent && _panelContent.CurrentButton == userMenuSpellBookSelectionButton) {
            _panelContent.TabContent = new ListWrapper<UserMenuSpellBookPanelContentDto>(list);
        }
    }

    private void OnItemClick(
        IItemRenderer<UserMenuSpellBookPanelContentDto> itemRenderer) {
        // Dodge entries open a DODGE hint and all others a SPELL hint; both pass Id and SubId, and
        // SubId is 0 for spells.
        EHintType hintType = itemRenderer.Data.ContentType == EUserMenuSpellBookSelectionButton.DODGES
            ? EHintType.DODGE
            : EHintType.SPELL;
        _hintResolverContext.ShowQuickButtonHint(hintType, itemRenderer.Data.Id, itemRenderer.Data.SubId, null, null);
    }

    public override void InitializeAfterFirstActivatePanel()
    {
    }

    public override void DestroyPanel()
    {
        // Undoes the constructor's subscription to the shared hint context.
        _hintResolverContext.OnThingHintActionSuccess -= OnActionHintSuccess;
    }
}

/// <summary>
/// Immutable row for one spell or dodge; the display name is looked up once at construction.
/// </summary>
public class UserMenuSpellBookPanelContentDto : IComparable<UserMenuSpellBookPanelContentDto> {
    private readonly int _id;
    private readonly EThingRarity _rarity;
    private readonly UserMenuSpellBookPanelContentResolver.EUserMenuSpellBookSelectionButton _contentType;
    private readonly int _canUse;
    private readonly int _subId;
    private readonly string _name;

    public UserMenuSpellBookPanelContentDto(UserMenuSpellBookPanelContentResolver.EUserMenuSpellBookSelectionButton contentType, int id,
        EThingRarity rarity, int canUse, int subId) {
        _id = id;
        _rarity = rarity;
        _contentType = contentType;
        _contentType = contentType;
        _canUse = canUse;
        _subId = subId;
        // Spells take their name key from the id, dodges from the sub id.
        _name = contentType != UserMenuSpellBookPanelContentResolver.EUserMenuSpellBookSelectionButton.DODGES
            ? ResourceStrings.GetString("spells.spell" + id + ".name")
            : ResourceStrings.GetString("dodges.dodge" + subId + ".name");
    }

    public int Id {
        get { return _id; }
    }

    public int CanUse {
        get { return _canUse; }
    }

    public UserMenuSpellBookPanelContentResolver.EUserMenuSpellBookSelectionButton ContentType {
        get { return _contentType; }
    }

    public int SubId {
        get { return _subId; }
    }

    public EThingRarity Rarity {
        get { return _rarity; }
    }

    public string Name {
        get { return _name; }
    }

    /// <summary>
    /// Ordinal comparison orders by character codes, not culture rules, so for example "Zap" sorts
    /// before "arc".
    /// </summary>
    public int CompareTo(UserMenuSpellBookPanelContentDto other) {
        return string.Compare(Name, other.Name, StringComparison.Ordinal);
    }
}
