/*
 * Sends code 0x0145 with the selected mastery. With no mastery, the single-int message comes from
 * its parameterless constructor; otherwise it gets the unwrapped value.
 */
using Transport.Messages.Common.Single;

/// <summary>
/// 0x0145
/// </summary>
public class UserLevelUpDefaultLevelUpRequest : BaseRequest
{
	private readonly SingleIntMessage _message;

	public UserLevelUpDefaultLevelUpRequest(int? selectedMastery) : base(0x0145)
	{
		if (selectedMastery == null)
			_message = new SingleIntMessage();
		else 
			_message = new SingleIntMessage((int)selectedMastery);
	}
	public override object GenerateMessage() { return _message; }
}
