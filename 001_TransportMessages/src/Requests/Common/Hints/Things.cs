namespace Transport.Messages.Requests.Common.Hints
{
    /// <summary>
    /// ContextHintRequestMessage.HintType: what the hint's Id is.
    /// </summary>
    public class Things
    {
        public enum By
        {
            ThingId = 1,
            InventoryId = 2
        }
    }
}
