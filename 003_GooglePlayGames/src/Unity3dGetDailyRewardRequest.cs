/*
 * Sends UNITY3D_GET_DAILY_REWARD_REQUEST with an EmptyMessage made once in the constructor and
 * returned on every GenerateMessage call.
 */
using Transport.Messages.Common;

public class Unity3DGetDailyRewardRequest : BaseRequest
{
    private readonly EmptyMessage _message;

    public Unity3DGetDailyRewardRequest() : base(UNITY3D_GET_DAILY_REWARD_REQUEST)
    {
        _message = new EmptyMessage();
    }

    public override object GenerateMessage()
    {
        return _message;
    }
}
