/*
 * Accumulates targets for one spell cast in a given round. The constructor fixes the spell and
 * round, and the Add methods append target items. GenerateMessage hands back the same message
 * object, so Add calls made after it still change what was returned.
 */
using Transport.Messages.Requests.Combat.Actions;

public class CastSpellRequest : BaseRequest {
    private CastSpellRequestMessage message;

    public CastSpellRequest(int spellId, int round) : base(CASTSPELL_REQUEST) {
        message = new CastSpellRequestMessage(spellId, round);
    }

    public void AddPlayerTarget(int target) {
        // An item built with 1 gets only UserId set, while AddCellTarget's item built with 2 gets
        // only server X and Y.
        var kick = new CastSpellTargetMessageItem(1);
        kick.UserId = target;
        message.Targets.Add(kick);
    }

    public void AddCellTarget(OffsetCoord coord) {
        var kick = new CastSpellTargetMessageItem(2);
        kick.X = coord.serverX;
        kick.Y = coord.serverY;
        message.Targets.Add(kick);
    }

    /// <summary>
    /// Appends two separate items, the user item first and then the cell item, so Targets grows by
    /// two.
    /// </summary>
    public void AddPlayerAndCellTarget(int target, OffsetCoord coord) {
        var kick = new CastSpellTargetMessageItem(1);
        kick.UserId = target;
        message.Targets.Add(kick);
        kick = new CastSpellTargetMessageItem(2);
        kick.X = coord.serverX;
        kick.Y = coord.serverY;
        message.Targets.Add(kick);
    }

    public override object GenerateMessage() {
        return message;
    }
}
