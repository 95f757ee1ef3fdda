/*
 * Packs a new character's details into a message built once at construction and returned by
 * GenerateMessage.
 */
using UnityEngine;
using Transport.Messages.Requests.Authentication;

public class CreateCharacterRequest : BaseRequest
{
    private readonly CreateCharacterRequestMessage _message;

    public CreateCharacterRequest(string gameKey, ERaces race, EGender gender, ERPGClass rpgClass, string login) : base(CREATE_CHARACTER_REQUEST) {
        // Race, gender and class are cast to byte; the message takes race, login, gender, class,
        // game key and device id in that order, not this constructor's parameter order.
        _message = new CreateCharacterRequestMessage((byte) race, login, (byte) gender, (byte) rpgClass, gameKey, SystemInfo.deviceUniqueIdentifier);
    }

    public override object GenerateMessage() {
        return _message;
    }
}
