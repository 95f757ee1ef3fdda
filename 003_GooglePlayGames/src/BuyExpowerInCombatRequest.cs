/// <summary>
/// Sends BUY_EXPOWER_INCOMBAT_REQUEST with no payload: GenerateMessage returns null.
/// </summary>
public class BuyExpowerInCombatRequest : BaseRequest {
    public BuyExpowerInCombatRequest()
        : base(BUY_EXPOWER_INCOMBAT_REQUEST) {
    }

    public override object GenerateMessage() {
        return null;
    }
}
