/*
 * Sends a task id for UNITY3D_REFUSE_DAILY_TASK_REQUEST. The SingleIntMessage is built once in the
 * constructor and returned unchanged on every GenerateMessage call.
 */
using System;
using Transport.Messages.Common.Single;

public class RefuseDailyTaskRequest : BaseRequest
{
    private readonly SingleIntMessage _message;

    public RefuseDailyTaskRequest(Int32 taskId) : base(UNITY3D_REFUSE_DAILY_TASK_REQUEST)
    {
        _message = new SingleIntMessage(taskId);
    }

    public override object GenerateMessage()
    {
        return _message;
    }
}
