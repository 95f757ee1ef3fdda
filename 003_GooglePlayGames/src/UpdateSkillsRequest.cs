using Transport.Messages.Common.Single;

/// <summary>
/// 0xD
/// </summary>
public class UpdateSkillsRequest : BaseRequest
{
    private readonly int _skillId;

    /// <summary>
    /// Обновить панель общих умений
    /// </summary>
    /// <param name="skillId">ID умения.
    /// Если умение указано, передается, если нужно подсветить умения,
    /// на которые влияет умение с указанным id. При этом так же подсвечивается само умение.
    /// Если нужно показаться все умения (даже те, которые не подлежат обучению), id умения не передается</param>
    public UpdateSkillsRequest(int skillId) : base(0x0D)
    {
        _skillId = skillId;
    }
    public override object GenerateMessage()
    {
        // The skill id is always included in the message.
        return new SingleIntMessage(_skillId);
    }
}
