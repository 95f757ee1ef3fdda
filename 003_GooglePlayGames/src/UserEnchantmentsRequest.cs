/*
 * Sends the user id as a SingleSignIntMessage rather than a SingleIntMessage, building a new
 * message on each GenerateMessage call.
 */
using System;
using Transport.Messages.Common.Single;

public class UserEnchantmentsRequest : BaseRequest
{
    private readonly Int32 _userId;
    public UserEnchantmentsRequest(int userId): base(BaseRequest.USER_ENCHANTMENTS_REQUEST)
    {
        _userId = userId;
    }

    public override Object GenerateMessage()
    {
        return new SingleSignIntMessage(_userId);
    }
}
