/*
 * Sends a user id and an enchantment id as a two-int message under code 349, which is 0x15D. The
 * pair is rebuilt on each call.
 */
using Transport.Messages.Common.List;

/// <summary>
/// 0x015D
/// </summary>
public class GlobalEnchantmentsRequest : BaseRequest
{
    private readonly int userId;
    private readonly int enchantmentId;
    public GlobalEnchantmentsRequest(int userId, int enchantmentId) : base(349)
    {
        this.userId = userId;
        this.enchantmentId = enchantmentId;
    }
    public override object GenerateMessage()
    {
        return new TwoIntMessage(userId, enchantmentId);
    }
}
