/// <summary>
/// Stores timeout, time, fighter count and elite flag, and builds a new chaotic announce message
/// from them on each GenerateMessage call, so no message instance is shared between calls.
/// </summary>
public class ChaoticAnnounceRequest : BaseRequest {
    private int timeout;
    private int time;
    private int fighterCount;
    private bool elite;
    
    public ChaoticAnnounceRequest(int timeout, int time, int fighterCount, bool elite) : base(CHAOTIC_ANNOUNCE_REQUEST) {
        this.timeout = timeout;
        this.time = time;
        this.fighterCount = fighterCount;
        this.elite = elite;
    }

    public override object GenerateMessage() {
        return new Transport.Messages.Requests.Combat.Announces.ChaoticAnnounceRequestMessage(timeout, time, fighterCount, elite);
    }
}
