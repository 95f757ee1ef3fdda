/*
 * Publishes itself as the static Instance in Awake and otherwise only carries references assigned
 * from outside: dialog, hint, panel and widget prefabs, plus fonts, a click sound, a blur shader
 * and an animator controller. Callers reach all of these through Instance, so the holder has to
 * have woken before anything reads it. SceneTable.Boot assigns several prefab fields by code right
 * after creating the holder.
 */
using UnityEngine;

/// <summary>
/// Boot scene object holding the prefabs and shared assets that dialogs and panels instantiate;
/// its Instance also hosts coroutines of classes that are not MonoBehaviours.
/// </summary>
public class VisualPrefabsHolder : MonoBehaviour
{
    /// <summary>
    /// Only Awake sets this, and nothing clears it, so it points at the last holder that woke;
    /// before any Awake it is null.
    /// </summary>
    public static VisualPrefabsHolder Instance { get; private set; }

    /// <summary>
    /// Message box prefabs, ranging from plain text to price and quantity confirmation.
    /// </summary>
    public GameObject MessageBox;
    public GameObject MessageBoxWithHeader;
    public GameObject ConfirmMessageBox;
    public GameObject PriceConfirmMessageBox;
    public GameObject PriceConfirmMessageBoxRefreshByNetwork;
    public GameObject PriceQuantityConfirmMessageBox;

    public GameObject RateDialogPrefab;
    public GameObject RequestEmailAndPasswordDialog;
    public GameObject RegistrationAccountDialog;
    public GameObject RegistrationAccountWithoutConfirmPasswordDialog;
    public GameObject SettingsMenuDialog;
    public GameObject SummonPlayerDialog;
    public GameObject LevelupDialog;
    public GameObject ScoutingDialog;
    public GameObject QuestDialogPrefab;
    public GameObject QuestAwardDialog;
    public GameObject PaymentDialog;
    public GameObject CombatResultsPrefab;
    public GameObject CraftResultDialogPrefab;
    public GameObject MarketProposalListDialogPrefab;
    public GameObject PutOnMarketConfirmDialogPrefab;
    public GameObject FeedbackFormDialogPrefab;
    public GameObject WebPortal;

    /// <summary>
    /// Hint, helper and context-menu prefabs; Boot sets HelperBigPrefab and HelperSmallPrefab to
    /// objects carrying HelperBig and HelperSmall.
    /// </summary>
    public GameObject ThingHintPrefab;
    public GameObject PrescriptionHintPrefab;
    public GameObject ContextQuickButtonHintPrefab;
    public GameObject GlobalEnchantmentsHintPrefab;
    public GameObject HelperBigPrefab;
    public GameObject HelperSmallPrefab;
    public GameObject HelpArrowPrefab;
    public GameObject ContextMenuPrefab;
    public GameObject ContextMenuArrowPrefab;

    /// <summary>
    /// Panel content prefabs; the skill panel prefab set in Boot carries its own class and elite
    /// skill tree prefabs.
    /// </summary>
    public GameObject StandardContentWindowPanelPrefab;
    public GameObject UserMenuPanelContentWindowPrefab;
    public GameObject TradePanelContentWindowPrefab;
    public GameObject ThingGridDialogPanelContentWindowPrefab;
    public GameObject ChatWindowPrefab;
    public GameObject ChatPanelContentPrefab;
    public GameObject ChatUserListPanelContentPrefab;
    public GameObject InventoryPanelContentPrefab;
    public GameObject ShopPanelContentPrefab;
    public GameObject MagicShopPanelContentPrefab;
    public GameObject UserMenuCharacterSlotsPanelContentPrefab;
    public GameObject UserMenuProfessionsPanelContentPrefab;
    public GameObject UserMenuSkillPanelContentPrefab;
    public GameObject UserMenuSpellBookPanelContentPrefab;
    public GameObject UserMenuStatsPanelContentPrefab;
    public GameObject DailyTasksProgressWidgetManagerPrefab;

    public GameObject AirMessagePrefab;
    public GameObject BlockScreenPrefab;
    public GameObject ScenePreloaderPrefab;
    public GameObject LoadingIndicator;
    public GameObject SmallLoadingIndicator;
    public GameObject DefaultButtonPrefab;
    public GameObject GreenButtonPrefab;
    public GameObject RedDefaultButtonPrefab;
    public GameObject LevelupButton;
    public GameObject BigDialogPrice;
    public GameObject DialogH1TextDarkFon;
    public GameObject DialogH2TextDarkFon;
    public GameObject DialogH2TextLightFon;
    public GameObject ChestInsidePrefab;
    public GameObject CharacterShadow;

    /// <summary>
    /// Shared assets that are not prefabs.
    /// </summary>
    public Font BoldStandardFont;
    public Font BoldArialFont;
    public AudioClip ButtonClickSound;
    public Shader MobileBlurShader;
    public RuntimeAnimatorController RuntimeAnimatorController;

    /// <summary>
    /// Awake runs before Start on the scene's objects, so Instance is ready for any Start that
    /// reads it.
    /// </summary>
    protected void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Instance wrapper over Debug.isDebugBuild, which is true in development builds and in the
    /// editor.
    /// </summary>
    public bool IsDebugBuild()
    {
        return Debug.isDebugBuild;
    }
}
