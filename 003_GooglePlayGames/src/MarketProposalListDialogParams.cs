/*
 * Holds a fixed pair for MarketProposalListDialog: the item's general description and its list of
 * market proposals. The dialog uses the description for its header and binds the list to its grid.
 */
using Transport.Messages.Responses.Things.Market;

public class MarketProposalListDialogParams
{
    private readonly IGeneralThingInfoDescription _generalThingInfoDescription;
    private readonly ListWrapper<MarketProposalListItemDTO> _proposals;

    public MarketProposalListDialogParams(
        IGeneralThingInfoDescription generalThingInfoDescription,
        ListWrapper<MarketProposalListItemDTO> proposals)
    {
        _generalThingInfoDescription = generalThingInfoDescription;
        _proposals = proposals;
    }

    public IGeneralThingInfoDescription GeneralThingInfoDescription { get { return _generalThingInfoDescription; } }

    public ListWrapper<MarketProposalListItemDTO> Proposals { get { return _proposals; } }
}
