namespace Transport.Messages.Responses.Quest.Faces
{
    /// <summary>
    /// Values of NpcFaceMessage.Status: 0 is a face that blinks to call the player.
    /// </summary>
    public static class NpcFaceStatusMessage
    {
        public const int BLINKING = 0;
    }
}
