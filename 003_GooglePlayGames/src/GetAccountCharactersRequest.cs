/*
 * Asks for the account's characters by game key plus Unity's device identifier, in one message
 * built at construction and reused by GenerateMessage.
 */
using UnityEngine;
using Transport.Messages.Requests.Authentication;

public class GetAccountCharactersRequest : BaseRequest
{
    private readonly GetAccountCharactersRequestMessage _message;

    public GetAccountCharactersRequest(string gameKey) : base(GET_ACCOUNT_CHARACTERS_REQUEST) {
        _message = new GetAccountCharactersRequestMessage(gameKey, SystemInfo.deviceUniqueIdentifier);
    }

    public override object GenerateMessage() {
        return _message;
    }
}
