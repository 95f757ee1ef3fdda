/*
 * Requests random login suggestions for a gender, sent as the enum's byte value in a single-int
 * message built at construction.
 */
using Transport.Messages.Common.Single;

public class GenerateRandomLoginsRequest : BaseRequest
{
    private readonly SingleIntMessage _message;

    public GenerateRandomLoginsRequest(EGender gender ) : base(GENERATE_RANDOM_LOGIN_REQUEST) {
        _message = new SingleIntMessage((byte) gender );
    }

    public override object GenerateMessage() {
        return _message;
    }
}
