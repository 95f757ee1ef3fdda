/// <summary>
/// Grid for market proposal rows; it adds no behaviour of its own.
/// </summary>
public class MarketProposalListGrid : Grid<MarketProposalListItemDTO>
{
}
