namespace Transport.Messages.Responses.User
{
    /// <summary>
    /// Values of UserLevelUpGetDialogResponseMessage.DialogType: a valuable level is confirmed with
    /// the server (the player may choose a mastery).
    /// </summary>
    public static class EUserLevelUpGetDialogResponseType
    {
        public const int ValuableLevel = 2;
    }
}
