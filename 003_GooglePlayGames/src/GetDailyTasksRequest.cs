/*
 * Sends UNITY3D_GET_DAILY_TASKS_REQUEST with an EmptyMessage created once in the constructor and
 * returned on every call.
 */
using Transport.Messages.Common;

public class GetDailyTasksRequest : BaseRequest
{
    private readonly EmptyMessage _message;

    public GetDailyTasksRequest() : base(UNITY3D_GET_DAILY_TASKS_REQUEST)
    {
        _message = new EmptyMessage();
    }

    public override object GenerateMessage()
    {
        return _message;
    }
}
