/*
 * Equipment panel that maps each slot type to an InteractiveIcon child in four layout groups,
 * shows worn items, raises OnSlotClick with a slot's id, and feeds worn visual items to a
 * separately instantiated 3D character preview. Awake creates the preview. Start registers the
 * slots, hides the additional slots, forces the first wear update and shows a loading indicator,
 * which the character-loaded callback hides. UpdateView compares each slot's Id with the incoming
 * InventoryId and redraws only the slots that differ. It pushes wear to the preview only when a
 * visual slot changed or on the first call.
 */
using System;
using System.Collections.Generic;
using Transport.Messages.Common.User.Wear;
using Transport.Messages.Responses.User.Inventory;
using UnityEngine;
using UnityEngine.UI;

public class UserMenuCharacterSlotsPanelContent : BaseContentPanel
{
    #region Properties
    [SerializeField]
    protected GameObject UserMenuSlotsPanel3DCharacterPrefab;

    [SerializeField]
    protected GameObject InteractiveIconPrefab;

    [SerializeField]
    protected GridLayoutGroup LeftColumnGroup;

    [SerializeField]
    protected GridLayoutGroup RightColumnGroup;

    [SerializeField]
    protected GridLayoutGroup RelicGroup;

    [SerializeField]
    protected GridLayoutGroup WeaponGroup;

    [SerializeField]
    protected Button BtnAdditionalReliquaieSlots;

    [SerializeField]
    protected Button BtnAdditionalWeaponSlots;

    [SerializeField]
    protected Sprite AdditionalSlotsOpenImage;

    [SerializeField]
    protected Sprite AdditionalSlotsCloseImage;

    /// <summary>
    /// Owned by this panel: instantiated in Awake and destroyed in OnDestroy.
    /// </summary>
    private UserMenuSlotsPanel3DCharacter _3DCharacter;

    private bool _additionalWeaponSlotsIsOpen;
    private bool _additionalReliquiaeSlotsIsOpen;
    /// <summary>
    /// Set in Start so the first UpdateView updates the preview even when no visual slot differs.
    /// </summary>
    private bool _forceRecreateCharacter;
    private static readonly IList<ESlots.SlotType> ADDITION_RELIC_SLOTS = new List<ESlots.SlotType> { ESlots.SlotType.ADDITIONALRELICSLOT1,ESlots.SlotType.ADDITIONALRELICSLOT2, ESlots.SlotType.ADDITIONALRELICSLOT3, ESlots.SlotType.ADDITIONALRELICSLOT4 };
    private static readonly IList<ESlots.SlotType> ADDITION_WEAPON_SLOTS = new List<ESlots.SlotType> { ESlots.SlotType.ADDITIONALLEFTHANDSLOT,ESlots.SlotType.ADDITIONALRIGHTHANDSLOT };
    /// <summary>
    /// Filled by RegisterSlots. UpdateView indexes this map with every value EnumUtil.GetValues
    /// returns, so each of those values must be registered or the lookup throws
    /// KeyNotFoundException.
    /// </summary>
    private readonly IDictionary<ESlots.SlotType, InteractiveIcon> _slotItemRenderers = new Dictionary<ESlots.SlotType, InteractiveIcon>();

    private bool AdditionalReliquiaeSlotsIsOpen
    {
        get { return _additionalReliquiaeSlotsIsOpen; }
        set
        {
            _additionalReliquiaeSlotsIsOpen = value;
            foreach (var slotType in ADDITION_RELIC_SLOTS)
            {
                _slotItemRenderers[slotType].gameObject.SetActive(value);
            }
            // When the slots are open the button shows the close sprite, and when they are closed
            // it shows the open sprite.
            BtnAdditionalReliquaieSlots.gameObject.GetComponent<Image>().sprite = _additionalReliquiaeSlotsIsOpen ? AdditionalSlotsCloseImage : AdditionalSlotsOpenImage;
        }
    }

    private bool AdditionalWeaponSlotsIsOpen
    {
        get { return _additionalWeaponSlotsIsOpen; }
        set
        {
            _additionalWeaponSlotsIsOpen = value;
            foreach (var slotType in ADDITION_WEAPON_SLOTS)
            {
                _slotItemRenderers[slotType].gameObject.SetActive(value);
            }
            BtnAdditionalWeaponSlots.gameObject.GetComponent<Image>().sprite = !_additionalWeaponSlotsIsOpen ? AdditionalSlotsCloseImage : AdditionalSlotsOpenImage;
        }
    }

    #endregion

    #region Public methods
    /// <summary>
    /// Slot types missing from wearedSlots are treated as empty.
    /// </summary>
    public void UpdateView(IDictionary<ESlots.SlotType, InventoryWearResponseMessageItem> wearedSlots)
    {
        var visualChanged = false;

        // Collects every worn visual item before the unchanged-slot checks, so the preview always
        // receives the full visual set, not only what changed.
        List<InventorySlotMessage> wearedItems = new List<InventorySlotMessage>();

        foreach (var slotEnum in EnumUtil.GetValues<ESlots.SlotType>())
        {
            InventoryWearResponseMessageItem wearedItem;
            wearedSlots.TryGetValue(slotEnum, out wearedItem);
            if (ESlots.IsVisualSlot(slotEnum) && wearedItem != null)
            {
                wearedItems.Add(InventoryMessagesConvertor.InventoryWearResponseMessageItemToInventorySlotMessage(wearedItem));
            }
            var slot = _slotItemRenderers[slotEnum];

            // Unchanged slots are skipped. For example, a slot with Id 42 receiving InventoryId 42
            // is skipped, while InventoryId 57 causes a redraw.
            if (wearedItem == null && slot.Id == 0)
            {
                continue;
            }
            if (wearedItem != null && wearedItem.InventoryId == slot.Id)
            {
                continue;
            }

            // Only a change in a visual slot requires the 3D model to be re-dressed.
            visualChanged = visualChanged || ESlots.IsVisualSlot(slotEnum);

            if (wearedItem != null)
            {
                slot.Id = wearedItem.InventoryId;
                slot.DisplayThing(wearedItem.Image, (EThingSubType)wearedItem.Subtype, (EThingRarity)wearedItem.Rarity, wearedItem.Level, 0, null);
                slot.SetInteractable(true);
            }
            else 
            {
                ClearSlot(slot, slotEnum);
            }
        }

        if (visualChanged || _forceRecreateCharacter)
        {
            _forceRecreateCharacter = false;
            _3DCharacter.UpdateWear(wearedItems);
        }
    }
    #endregion

    public void Show3DCharacterPanel()
    {
        if (_3DCharacter != null)
        {
            _3DCharacter.ShowBackground();
        }
    }

    #region Unity methods
    protected void OnDestroy()
    {
        if (_3DCharacter != null)
        {
            _3DCharacter.OnCharacterLoaded -= OnCharacterLoaded;
            Destroy(_3DCharacter.gameObject);
        }
    }

    protected void Awake()
    {
        // Instantiated without a parent, so it is a separate root object and must be destroyed
        // explicitly.
        _3DCharacter = Instantiate(UserMenuSlotsPanel3DCharacterPrefab).GetComponent<UserMenuSlotsPanel3DCharacter>();
        // The preview forwards this subscription to its wear engine.
        _3DCharacter.OnCharacterLoaded += OnCharacterLoaded;
    }

    private void OnCharacterLoaded(AbstractCharacter character)
    {
        HideLoadingIndicator();
    }

    protected void Start()
    {
        // RegisterSlots pairs types with children by index, so each list's order must match the
        // child order in its group.
        RegisterSlots(LeftColumnGroup.transform, ESlots.SlotType.HELMETSLOT, ESlots.SlotType.ARMORSLOT, ESlots.SlotType.BELTSLOT, ESlots.SlotType.EARINGSLOT1, ESlots.SlotType.EARINGSLOT2, ESlots.SlotType.RINGSLOT1, ESlots.SlotType.RINGSLOT2);
        RegisterSlots(RightColumnGroup.transform, ESlots.SlotType.NECKLACESLOT, ESlots.SlotType.OVERSLEEVESLOT, ESlots.SlotType.GLOVESLOT, ESlots.SlotType.KNEECAPSSLOT, ESlots.SlotType.BOOTSLOT, ESlots.SlotType.RINGSLOT3, ESlots.SlotType.RINGSLOT4);
        RegisterSlots(WeaponGroup.transform, ESlots.SlotType.ADDITIONALRIGHTHANDSLOT, ESlots.SlotType.ADDITIONALLEFTHANDSLOT, ESlots.SlotType.RIGHTHANDSLOT, ESlots.SlotType.LEFTHANDSLOT);
        RegisterSlots(RelicGroup.transform, ESlots.SlotType.RELICSLOT1, ESlots.SlotType.RELICSLOT2, ESlots.SlotType.RELICSLOT3, ESlots.SlotType.RELICSLOT4, ESlots.SlotType.ADDITIONALRELICSLOT1, ESlots.SlotType.ADDITIONALRELICSLOT2, ESlots.SlotType.ADDITIONALRELICSLOT3, ESlots.SlotType.ADDITIONALRELICSLOT4);

        BtnAdditionalReliquaieSlots.onClick.AddListener(()=> AdditionalReliquiaeSlotsIsOpen = !AdditionalReliquiaeSlotsIsOpen);

        BtnAdditionalWeaponSlots.onClick.AddListener(() => AdditionalWeaponSlotsIsOpen = !AdditionalWeaponSlotsIsOpen);

        // These setters index _slotItemRenderers, so they must run after the slots are registered.
        AdditionalWeaponSlotsIsOpen = false;
        AdditionalReliquiaeSlotsIsOpen = false;

        _forceRecreateCharacter = true;
        ShowLoadingIndicator();
    }
    #endregion

    public event Action<Int32> OnSlotClick;

    #region Private methods
    private void RegisterSlots(Transform parent, params ESlots.SlotType[] slotTypes)
    {
        var count = slotTypes.Length;
        // Pairs slotTypes[k] with child k. Dictionary.Add throws on a duplicate type, so each slot
        // type can be registered only once.
        for (int i = 1; i <= count; i++)
        {
            var slotType = slotTypes[i - 1];
            var slotRenderer = parent.GetChild(i - 1).GetComponent<InteractiveIcon>();
            _slotItemRenderers.Add(slotType, slotRenderer);
            ClearSlot(slotRenderer, slotType);
            slotRenderer.ButtonClickEvent += FireSlotClick;
        }
    }

    private static void ClearSlot(InteractiveIcon value, ESlots.SlotType slotType)
    {
        value.Clear();
        value.SetIcon(AtlasUtils.getSlotIconSprite(slotType));
    }

    private void FireSlotClick(int id)
    {
        // Copies the handler to a local so a concurrent unsubscribe cannot null it between the
        // check and the call.
        var handler = OnSlotClick;
        if (handler != null) handler(id);
    }
    #endregion
}
