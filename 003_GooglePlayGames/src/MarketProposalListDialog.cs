/*
 * Lists the market offers for one item: a header with the item's image, rarity frame colour and
 * name, above a grid bound to the list of proposals. Column labels are localized once in Awake,
 * where the image loader is also created. OnDestroy disposes that loader before the base teardown
 * runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class MarketProposalListDialog : BaseModalDialogWithCloseButton<MarketProposalListDialogParams>
{
    private SingleImageLoader _singleImageLoader;

    [SerializeField]
    protected Image ThingImage;
    
    [SerializeField]
    protected Text ThingNameText;

    [SerializeField]
    protected Image ThingBackgroungImage;

    [SerializeField]
    protected LayoutElement GridHeightModificator;

    [SerializeField]
    protected Text LotLabelText;

    [SerializeField]
    protected Text SellerLoginText;

    [SerializeField]
    protected Text PriceLabelText;

    [SerializeField]
    protected MarketProposalListGrid Grid;


    #region initialization

    protected override void Awake()
    {
        base.Awake();

        _singleImageLoader = new SingleImageLoader(ThingImage);

        ResourceStrings.LocalizeText(LotLabelText, "gui.market.proposal_list_dialog.columns.lot");
        ResourceStrings.LocalizeText(SellerLoginText, "gui.market.proposal_list_dialog.columns.sellerlogin");
        ResourceStrings.LocalizeText(PriceLabelText, "gui.market.proposal_list_dialog.columns.price");
    }

    public override void OnDestroy()
    {
        _singleImageLoader.Dispose();

        base.OnDestroy();
    }

    protected void PrepareHeaderSection(IGeneralThingInfoDescription description)
    {
        // The item's name comes from the name manager that is resolved from the dependency
        // container.
        ThingNamesTextAssetBundleManager assetBundleManager = DependencyContainer.GetContainer().Resolve<ThingNamesTextAssetBundleManager>();

        ThingBackgroungImage.color = ThingsHelper.GetFrameColorByRarity(description.Rarity);
        _singleImageLoader.LoadThingImage(description.Image);
        ThingNameText.text = assetBundleManager.GetThingName(description.ThingId);
    }

    #endregion

    #region overrides

    protected override void InitializeDialog(MarketProposalListDialogParams dialogParams)
    {
        IGeneralThingInfoDescription generalThingInfoDescription = dialogParams.GeneralThingInfoDescription;
        PrepareHeaderSection(generalThingInfoDescription);

        ListWrapper<MarketProposalListItemDTO> proposals = dialogParams.Proposals;
        // The grid grows 110 per row, the same as the row renderer's ITEM_RENDERER_HEIGHT, up to
        // five rows and then stays at 550. For example, 3 proposals give 330 and 8 give 550.
        GridHeightModificator.preferredHeight = proposals.Count < 5 ? proposals.Count * 110 : 550;
        Grid.DataProvider = proposals;
    }

    /// <summary>
    /// Unlike the level-up dialog, this one answers true to the base auto-close check.
    /// </summary>
    protected override bool IsAutoCloseDialog()
    {
        return true;
    }

    #endregion
}
