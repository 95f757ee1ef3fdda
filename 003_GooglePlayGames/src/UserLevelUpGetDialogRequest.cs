using Transport.Messages.Common;

/// <summary>
/// 0x0143
/// </summary>
public class UserLevelUpGetDialogRequest : BaseRequest
{
	/// <summary>
	/// Запрос получения диалога повышения уровня
	/// </summary>
	public UserLevelUpGetDialogRequest() : base(0x0143)
	{
	}
	/// <summary>
	/// Code 0x0143. It sends an empty message, not null.
	/// </summary>
	public override object GenerateMessage() { return new EmptyMessage(); }
}
